/*
 * Produces independent copies of a Deal, and of SortedList<decimal, double?[]> tables, as
 * extension methods. deepCopy(Deal) allocates a fresh Deal and hands it to copyTo, which writes
 * each listed member from the source onto the target; copyTo can also be called on its own to
 * overwrite an existing Deal in place. Scalar members are assigned, members with their own
 * deepCopy extension are routed through it, and a few nested item types are rebuilt inline. A null
 * source makes deepCopy return null and makes copyTo leave the target untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core
{
    /// <summary>
    /// Holds extension methods only, so callers write deal.deepCopy() or deal.copyTo(target).
    /// </summary>
    public static class DealDeepCopy
    {
        /// <summary>
        /// Rebuilds the table entry by entry. Each double?[] row is copied into a new List and back
        /// out to a new array, so writing into a row of the copy never touches the source. The
        /// source is already sorted and its keys are unique, so each Add appends at the end and
        /// never meets a duplicate key. Example: {0.5: [1.0, null], 1.0: [2.0]} yields the same two
        /// keys with two new arrays, and setting the copy's [0.5][0] to 3.0 leaves the source's
        /// value at 1.0.
        /// </summary>
        public static SortedList<decimal, Double?[]> deepCopy(this SortedList<decimal, Double?[]> src)
        {
            if (src == null)
            {
                return null;
            }

            // An empty source yields an empty, non-null table.
            SortedList<decimal, Double?[]> tag = new SortedList<decimal, double?[]>();
            // Index access over Keys and Values walks the entries in ascending key order, the
            // order the source already holds them in.
            for (int i = 0; i < src.Count; ++i)
            {
                tag.Add(src.Keys[i], new List<double?>(src.Values[i]).ToArray());
            }

            return tag;
        }

        /// <summary>
        /// Null maps to null. Otherwise a default Deal is built and filled by copyTo, so any member
        /// that copyTo does not assign keeps the value the Deal constructor gives it.
        /// </summary>
        public static Deal deepCopy(this Deal src)
        {
            if (src == null)
            {
                return null;
            }

            Deal tag = new Deal();

            copyTo(src, tag);

            return tag;
        }

        /// <summary>
        /// Overwrites the target's members with the source's one by one. The target is not cleared
        /// first, so a member missing from this list keeps whatever value the target already had.
        /// If either argument is null, the method returns without doing anything or raising an
        /// error.
        /// </summary>
        public static void copyTo(this Deal src, Deal tag)
        {
            if (src == null || tag == null)
            {
                return;
            }

            // Members whose types have a deepCopy extension are passed through it rather than
            // assigned; every other member below is a plain assignment.
            tag.IsDummyStub = src.IsDummyStub;
			tag.IsLease = src.IsLease;
			tag.rateLocked = src.rateLocked;
			// Rate, like securityDeposit, tradeIn, mileageAdjustment, customFeeTracker and the two
			// out-of-state taxAndFee members, is copied without a null-conditional, so a null
			// member is handed to the deepCopy extension itself.
			tag.Rate = src.Rate.deepCopy();
			tag.rateMarkup = src.rateMarkup;
			tag.acceptLowerMaxRate = src.acceptLowerMaxRate;
			tag.securityDeposit = src.securityDeposit.deepCopy();
			tag.paymentForSecurityDeposit = src.paymentForSecurityDeposit;
            tag.IsUpfrontSalesTax = src.IsUpfrontSalesTax;
			tag.PaidReserveIsCapCostParticipation = src.PaidReserveIsCapCostParticipation;
			tag.AdjustedMSRP = src.AdjustedMSRP;
			tag.CashIndex = src.CashIndex;
			tag.Cash = src.Cash;
			tag.OutOfPocketCash = src.OutOfPocketCash;
			tag.CCRRebateOnly = src.CCRRebateOnly;
			tag.CCRTaxOnRebateOnly = src.CCRTaxOnRebateOnly;
			tag.NonCCRRebate = src.NonCCRRebate;
			tag.DealerCash = src.DealerCash;
			tag.BuyRate = src.BuyRate;
			// Both the Original* values and their current counterparts, such as BuyRate, Residual,
			// AnnualMileage and Cash, are copied, so the copy keeps the same pair the source had.
			tag.OriginalBuyRate = src.OriginalBuyRate;
			tag.SellRate = src.SellRate;
            tag.InceptionFees = src.InceptionFees;
			tag.InceptionFeesRolledToCapCost = src.InceptionFeesRolledToCapCost;
			tag.NetCapCost = src.NetCapCost;
			tag.OriginalPrice = src.OriginalPrice;
			tag.Price = src.Price;
			tag.WarrantyTop = src.WarrantyTop;
			tag.WarrantyCost = src.WarrantyCost;
			tag.WarrantyCharge = src.WarrantyCharge;
			tag.WarrantyMSRP = src.WarrantyMSRP;
			// tradeIn is copied as an object through deepCopy, while tradeAllowance, tradeACV and
			// tradePayoff further down are assigned directly.
			tag.tradeIn = src.tradeIn.deepCopy();
			tag.TradeEquity = src.TradeEquity;
			tag.RemainingNegativeTradeEquity = src.RemainingNegativeTradeEquity;
			tag.TradeInCCRTaxExemptAmount = src.TradeInCCRTaxExemptAmount;
			tag.tradeInSalesTaxExemptAmount = src.tradeInSalesTaxExemptAmount;
			tag.tradeInTaxSavings = src.tradeInTaxSavings;
			tag.OriginalResidual = src.OriginalResidual;
			tag.AddDeductionResidualAdjustment = src.AddDeductionResidualAdjustment;
			tag.SETFLikeResidualAdjustment = src.SETFLikeResidualAdjustment;
			tag.BaseResidual = src.BaseResidual;
			tag.originalBaseResidualDelta = src.originalBaseResidualDelta;
			tag.Residual = src.Residual;
			tag.ResidualBeforeHighMileageAdjustment = src.ResidualBeforeHighMileageAdjustment;
			tag.Deficiency = src.Deficiency;
			tag.CashDeficiency = src.CashDeficiency;
			tag.deficiencyInProfit = src.deficiencyInProfit;
			tag.AnnualMileage = src.AnnualMileage;
			tag.OriginalAnnualMileage = src.OriginalAnnualMileage;
			tag.WasteTireFee = src.WasteTireFee;
			tag.RegistrationFee = src.RegistrationFee;
			tag.MunicipalityRegistrationFee = src.MunicipalityRegistrationFee;
			tag.TaxInCapCost = src.TaxInCapCost;
			tag.TaxInInception = src.TaxInInception;
			tag.MunicipalityTaxInCapCost = src.MunicipalityTaxInCapCost;
			tag.MunicipalityTaxInInception = src.MunicipalityTaxInInception;
			tag.ChargesWithoutTaxCapCost = src.ChargesWithoutTaxCapCost;
			tag.TaxOnChargesCapCost = src.TaxOnChargesCapCost;
			tag.ChargesWithoutTaxInception = src.ChargesWithoutTaxInception;
			tag.TaxOnChargesInception = src.TaxOnChargesInception;
			tag.baseSecurityDeposit = src.baseSecurityDeposit;
			tag.SecurityDeposit = src.SecurityDeposit;
			tag.securityDepositRateAdjustment = src.securityDepositRateAdjustment;
			tag.AcquisitionFee = src.AcquisitionFee;
			tag.AcquisitionFeeMarkUp = src.AcquisitionFeeMarkUp;
			tag.AcquisitionFeeCapCost = src.AcquisitionFeeCapCost;
			tag.AcquisitionFeeInception = src.AcquisitionFeeInception;
			tag.MaxCapCost = src.MaxCapCost;
			tag.CapCostReduction = src.CapCostReduction;
			tag.CapCostReductionTax = src.CapCostReductionTax;
			tag.Term = src.Term;
			tag.termMultiplier = src.termMultiplier;
			tag.BasePayment = src.BasePayment;
			tag.TaxableBasePayment = src.TaxableBasePayment;
			tag.Payment = src.Payment;
			tag.VehicleMarkup = src.VehicleMarkup;
			tag.WarrantyMarkup = src.WarrantyMarkup;
			tag.Profit = src.Profit;
            tag.FirstPaymentPaidByDealer = src.FirstPaymentPaidByDealer;
			tag.MonthlyOrOnePayBasePayment = src.MonthlyOrOnePayBasePayment;
			tag.MonthlyOrOnePayPayment = src.MonthlyOrOnePayPayment;
			tag.OnePayPayment = src.OnePayPayment;
			tag.MonthlyOrOnePayUseTax = src.MonthlyOrOnePayUseTax;
			tag.MonthlyOrOnePayPropertyTax = src.MonthlyOrOnePayPropertyTax;
			tag.MonthlyOrOnePayExtraUseTax = src.MonthlyOrOnePayExtraUseTax;
			tag.OnePayRebateReduction = src.OnePayRebateReduction;
			tag.OnePayTradeEquityReduction = src.OnePayTradeEquityReduction;
			tag.WaivedPayment = src.WaivedPayment;
			tag.UseTax = src.UseTax;
			tag.UseTaxRate = src.UseTaxRate;
			tag.specialSalesUseTaxRate = src.specialSalesUseTaxRate;
			tag.numberOfSpecialUseTaxRatePayments = src.numberOfSpecialUseTaxRatePayments;
			tag.ExtraUseTaxRate = src.ExtraUseTaxRate;
			tag.ExtraUseTax = src.ExtraUseTax;
			tag.salesUseTaxMultiplier = src.salesUseTaxMultiplier;
			tag.TotalUseTaxExemption = src.TotalUseTaxExemption;
			tag.HasPaymentSchedule = src.HasPaymentSchedule;
			tag.SalesTaxInCap = src.SalesTaxInCap;
			tag.SalesTaxInInception = src.SalesTaxInInception;
			tag.RTATaxInCap = src.RTATaxInCap;
			tag.RTATaxInInception = src.RTATaxInInception;
			tag.OriginalSalesTaxRate = src.OriginalSalesTaxRate;
			tag.stateTaxRate = src.stateTaxRate;
			tag.SalesTaxRate = src.SalesTaxRate;
			tag.SalesTaxBase = src.SalesTaxBase;
			tag.PersonalPropertyUseTax = src.PersonalPropertyUseTax;
			tag.PersonalPropertyUseTaxRate = src.PersonalPropertyUseTaxRate;
			tag.InventoryTax = src.InventoryTax;
			tag.InventoryTaxInCap = src.InventoryTaxInCap;
			tag.InventoryTaxInInception = src.InventoryTaxInInception;
			tag.LendersAndMembersFee = src.LendersAndMembersFee;
			tag.LendersAndMembersFeeInCap = src.LendersAndMembersFeeInCap;
			tag.LendersAndMembersFeeInInception = src.LendersAndMembersFeeInInception;
			tag.SupplementalTitleFee = src.SupplementalTitleFee;
			tag.SupplementalTitleFeeInCap = src.SupplementalTitleFeeInCap;
			tag.SupplementalTitleFeeInInception = src.SupplementalTitleFeeInInception;
			tag.SupplementalTitleFeeTaxRate = src.SupplementalTitleFeeTaxRate;
			tag.RebateCashBack = src.RebateCashBack;
			tag.FeesFromRebate = src.FeesFromRebate;
			tag.FeesFromCash = src.FeesFromCash;
			tag.FeesFromEquity = src.FeesFromEquity;
			tag.OriginalCapCostReductionTaxRate = src.OriginalCapCostReductionTaxRate;
			tag.CapCostReductionTaxRate = src.CapCostReductionTaxRate;
			tag.CCRFromEquity = src.CCRFromEquity;
			tag.CCRTaxOnEquity = src.CCRTaxOnEquity;
			tag.CCRFromCash = src.CCRFromCash;
			tag.CCRTaxOnCash = src.CCRTaxOnCash;
			tag.CCRFromRebate = src.CCRFromRebate;
			tag.CCRTaxOnRebate = src.CCRTaxOnRebate;
			tag.SurplusRebate = src.SurplusRebate;
			tag.TaxExemptSurplus = src.TaxExemptSurplus;
			tag.FinanceCharge = src.FinanceCharge;
			tag.DownpaymentTaxIncreasingCapCost = src.DownpaymentTaxIncreasingCapCost;
			tag.DownpaymentTaxInInception = src.DownpaymentTaxInInception;
			tag.DownpaymentTaxPaid = src.DownpaymentTaxPaid;
			tag.TradePayOffFromRebate = src.TradePayOffFromRebate;
			tag.TradeEquityCashBack = src.TradeEquityCashBack;
			tag.TradePayOffFromCash = src.TradePayOffFromCash;
			tag.DesiredPaidReserve = src.DesiredPaidReserve;
			tag.DesiredPaidReserveRange = src.DesiredPaidReserveRange;
			tag.PaidReserve = src.PaidReserve;
			tag.PaidReserveIsFlatFee = src.PaidReserveIsFlatFee;
			tag.Spread = src.Spread;
			tag.Participation = src.Participation;
			tag.DealerSplit = src.DealerSplit;
			tag.initialOdometerMileageAdjustment = src.initialOdometerMileageAdjustment;
			tag.odometerMileageAdjustment = src.odometerMileageAdjustment;
			tag.DemoMilesPenaltyPerMile = src.DemoMilesPenaltyPerMile;
			tag.DemoMilesPenaltyMiles = src.DemoMilesPenaltyMiles;
			tag.ResidualMileageAdjustmentPct = src.ResidualMileageAdjustmentPct;
			tag.ResidualMileageAdjustment = src.ResidualMileageAdjustment;
			tag.AllowableMiles = src.AllowableMiles;
			tag.HighMileagePenalty = src.HighMileagePenalty;
			tag.HighMileagePenaltyPerMile = src.HighMileagePenaltyPerMile;
			tag.HighMileagePenaltyMiles = src.HighMileagePenaltyMiles;
			tag.LTV = src.LTV;
			tag.UIIndex = src.UIIndex;
			tag.Rank = src.Rank;
			tag.desiredPrice = src.desiredPrice;
			tag.desiredProfit = src.desiredProfit;
			tag.desiredPayment = src.desiredPayment;
			tag.PastPaidReserve = src.PastPaidReserve;
			tag.PastMaxSecurityDeposit = src.PastMaxSecurityDeposit;
			tag.PastMaxMiles = src.PastMaxMiles;
			tag.PastMaxAdvance = src.PastMaxAdvance;
			tag.PastDownpayment = src.PastDownpayment;
			tag.PastWarranty = src.PastWarranty;
			tag.PastMaxRate = src.PastMaxRate;
			tag.FailedToObtainRate = src.FailedToObtainRate;
			tag.RejectedByRules = src.RejectedByRules;
			tag.RejectedStrong = src.RejectedStrong;
            tag.mileageAdjustment = src.mileageAdjustment.deepCopy();
            // The lists here share one pattern. A null list stays null through ?., an empty list
            // becomes a new empty list, and otherwise each element is copied by its own deepCopy
            // into a new List in the source's order.
            tag.odometerMileages = src.odometerMileages?.Select(f => f.deepCopy()).ToList();
            tag.elOdometerMileageAdjustment = src.elOdometerMileageAdjustment?.Select(f => f.deepCopy()).ToList();
            tag.elResidualMileageAdjustment = src.elResidualMileageAdjustment?.Select(f => f.deepCopy()).ToList();
            // Rebate tuples are rebuilt with the same Item1 and Item2. Item1 goes through no
            // deepCopy, so the copy refers to the same Rebate the source holds; only the List and
            // the Tuple objects are new.
            tag.elRebate = src.elRebate?.Select(f => new Tuple<Rebate, double>(f.Item1, f.Item2)).ToList();
            tag.elResidualAdds = src.elResidualAdds?.Select(f => f.deepCopy()).ToList();
            tag.paidReserveIncremental = src.paidReserveIncremental;

            // With ?., a null member stays null and the extension is never called.
            tag.taxAndFeeInCap = src.taxAndFeeInCap?.deepCopy();
            tag.taxAndFee = src.taxAndFee?.deepCopy();
            tag.taxAndFeeOutOfState = src.taxAndFeeOutOfState.deepCopy();
            tag.taxAndFeeOutOfStateInCap = src.taxAndFeeOutOfStateInCap.deepCopy();
            tag.taxExempt = src.taxExempt?.deepCopy();
            // The identity Select copies no elements: the copy gets a new List holding the same
            // entries, so adding or removing entries in it leaves the source list alone.
            tag.elReject = src.elReject?.Select(f => f).ToList();
            // CustomFeeTaxTracker.deepCopy builds a new tracker and fills it through AssignFrom.
            tag.customFeeTracker = src.customFeeTracker.deepCopy();
            tag.imbalanceAmount = src.imbalanceAmount;
            tag.criteriaResidualAdjustmentItem = src.criteriaResidualAdjustmentItem;
            tag.mrmResidualAdjustmentItem = src.mrmResidualAdjustmentItem;
            tag.taxPaymentSchedule = src.taxPaymentSchedule?.deepCopy();
            tag.bpolTaxInCap = src.bpolTaxInCap;
            tag.bpolTaxInInception = src.bpolTaxInInception;
            tag.catTaxInCap = src.catTaxInCap;
            tag.catTaxInInception = src.catTaxInInception;
            tag.bpolTaxOutOfStateInCap = src.bpolTaxOutOfStateInCap;
            tag.bpolTaxOutOfStateInInception = src.bpolTaxOutOfStateInInception;
            tag.numberOfPayments = src.numberOfPayments;
            tag.numberOfPaymentsForCalc = src.numberOfPaymentsForCalc;
            // Each fee is copied by CustomFee.deepCopy, which also passes that fee's taxAndFee
            // through deepCopy.
            tag.customFee = src.customFee?.Select(f => f.deepCopy()).ToList();
            tag.isFordFlex = src.isFordFlex;
            tag.fordFlexFirstPayment = src.fordFlexFirstPayment;
            tag.fordFlexLastPayment = src.fordFlexLastPayment;
            tag.FailedToCoverSecurityDeposit = src.FailedToCoverSecurityDeposit;
            // Each entry becomes a new ExplainedDealValue holding the same Type and Value.
            tag.elDealValue = src.elDealValue?.Select(f => f.deepCopy()).ToList();
            tag.tradeAllowance = src.tradeAllowance;
            tag.tradeACV = src.tradeACV;
            tag.tradePayoff = src.tradePayoff;
            tag.taxOnChargesCapCostUnrounded = src.taxOnChargesCapCostUnrounded;
            tag.PSTTaxRate = src.PSTTaxRate;
            tag.GSTTaxRate = src.GSTTaxRate;
            tag.PSTTaxableByGST = src.PSTTaxableByGST;
            tag.luxuryTax = src.luxuryTax;
            tag.luxuryTaxInCap = src.luxuryTaxInCap;
            tag.luxuryTaxRate = src.luxuryTaxRate;
            tag.WarrantyTaxInCap = src.WarrantyTaxInCap;
            tag.WarrantyTaxInFees = src.WarrantyTaxInFees;
            tag.qualifyType = src.qualifyType;
            tag.CCRTaxExempt = src.CCRTaxExempt;
            tag.acquisitionFeeTax = src.acquisitionFeeTax;
            tag.useCeilingOnDownpaymentTax = src.useCeilingOnDownpaymentTax;
            tag.buysellRatesLocked = src.buysellRatesLocked;
            tag.OriginalCash = src.OriginalCash;
            tag.cashAppliedToInceptionFeeDeficiency = src.cashAppliedToInceptionFeeDeficiency;
            tag.tradeInTaxExemptLimit = src.tradeInTaxExemptLimit;
            tag.criteriaResidualAdjustment = src.criteriaResidualAdjustment;
            tag.mrmResidualAdjustment = src.mrmResidualAdjustment;
            tag.OutOfStateTaxInCapCost = src.OutOfStateTaxInCapCost;
            tag.OutOfStateTaxInInception = src.OutOfStateTaxInInception;
            tag.OtherTaxInCap = src.OtherTaxInCap;
            tag.OtherTaxInFees = src.OtherTaxInFees;
            tag.bandoTaxRate = src.bandoTaxRate;
            tag.bandoTaxInCap = src.bandoTaxInCap;
            tag.bandoTaxInInception = src.bandoTaxInInception;
            tag.bandoTaxOutOfStateInCap = src.bandoTaxOutOfStateInCap;
            tag.wholesaleTaxInCap = src.wholesaleTaxInCap;
            tag.wholesaleTaxInInception = src.wholesaleTaxInInception;
            tag.docStampTaxInCap = src.docStampTaxInCap;
            tag.municipalityFeeInCapCost = src.municipalityFeeInCapCost;
            tag.municipalityFeeInInception = src.municipalityFeeInInception;
            // The breakdown is rebuilt inline. Each TaxPartsItem becomes a new object that carries
            // taxPart and a new list of new MunicipalityTaxPartItem objects, each holding the same
            // municipalityTaxPart, taxAmount and taxRate. Only these members are set, so any other
            // member of those two types takes its default in the copy. A null outer list stays
            // null, and so does a null municipalityTaxPartItems list inside an item.
            tag.leaseTaxPartsBreakDown = src.leaseTaxPartsBreakDown?.Select(f => new TaxPartsItem
            {
                taxPart = f.taxPart,
                municipalityTaxPartItems = f.municipalityTaxPartItems?.Select(z => new MunicipalityTaxPartItem { municipalityTaxPart = z.municipalityTaxPart, taxAmount = z.taxAmount, taxRate = z.taxRate }).ToList()
            }).ToList();
            // A member added to Deal needs its own line in copyTo. Without one, copies made by
            // deepCopy get the value a new Deal has, and copyTo leaves the target's previous value
            // in place.
            tag.spreadFromBestPayment = src.spreadFromBestPayment;
            tag.residualBaseString = src.residualBaseString;
        }
    }
}
