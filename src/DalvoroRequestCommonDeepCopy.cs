/*
 * Copies the shared request settings from one DalvoroRequestCommon into another existing instance,
 * field by field. Scalars and dates are assigned directly. Nested objects (customer, warranty,
 * rebate container and criteria, overrides, spread participation overrides, rate markup, payment
 * schedule) are rebuilt inline, and the Cash and Term arrays are cloned. Rebates, fees, lender
 * tiers, the dealer incentive portion and the registration fee override are handed to their own
 * DeepCopy helpers. Because the caller supplies the target, the method writes into it in place and
 * returns nothing, and any field it does not assign keeps the value tag already had.
 */
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core
{
    public static class DalvoroRequestCommonDeepCopy
    {
        /// <summary>
        /// Takes the destination as a parameter instead of creating one, so a caller can pass an
        /// object it has already built, including one whose type derives from DalvoroRequestCommon.
        /// tag must be non-null whenever src is non-null, because the first assignment dereferences
        /// it.
        /// </summary>
        public static void deepCopy(this DalvoroRequestCommon src, DalvoroRequestCommon tag)
        {
            // A null source leaves tag exactly as it was rather than clearing it, so copying from
            // null does nothing instead of resetting the target.
            if (src == null) return;
            tag.scanType = src.scanType;
            // Customer is recreated with each listed property copied. A null Customer in the
            // source sets tag.Customer to null, replacing whatever tag held before.
            tag.Customer = src.Customer == null ? null : new DalvoroRequestCustomer()
            {
                FirstDateInCreditBureau = src.Customer.FirstDateInCreditBureau,
                HighCredit = src.Customer.HighCredit,
                HighCreditDate = src.Customer.HighCreditDate,
                monthlyIncome = src.Customer.monthlyIncome,
                MonthlyPayments = src.Customer.MonthlyPayments,
                MonthsAtCurrentJob = src.Customer.MonthsAtCurrentJob,
                TotalMonthsJobHistory = src.Customer.TotalMonthsJobHistory,
                MonthsAtCurrentResidence = src.Customer.MonthsAtCurrentResidence,
                MonthsInArea = src.Customer.MonthsInArea,
                LastRepossessionAge = src.Customer.LastRepossessionAge,
                TotalNumberOfRepossessions = src.Customer.TotalNumberOfRepossessions,
                TotalNumberOfBankruptcies = src.Customer.TotalNumberOfBankruptcies,
                CreditLinesNum = src.Customer.CreditLinesNum,
                HasDelinquentChildSupport = src.Customer.HasDelinquentChildSupport,
                IsSelfEmployed = src.Customer.IsSelfEmployed,
                PartTimeIncome = src.Customer.PartTimeIncome,
                MilitaryRank = src.Customer.MilitaryRank,
                LivesWithRelatives = src.Customer.LivesWithRelatives,
                IsUSCitizen = src.Customer.IsUSCitizen,
                FirstTimeBuyer = src.Customer.FirstTimeBuyer,
                HomeOwner = src.Customer.HomeOwner,
                GrossMonthlyIncomeJoint = src.Customer.GrossMonthlyIncomeJoint,
                HasPriorAutoCredit = src.Customer.HasPriorAutoCredit,
                Chapter7 = src.Customer.Chapter7,
                Chapter13 = src.Customer.Chapter13,
                dateOfBirth = src.Customer.dateOfBirth,
                lastName = src.Customer.lastName,
                creditScore = src.Customer.creditScore
            };
            tag.allowNegativeCash = src.allowNegativeCash;
            tag.useOnlyCaptiveLender = src.useOnlyCaptiveLender;
            tag.desiredValue = src.desiredValue;
            tag.aftermarketAddOn = src.aftermarketAddOn;
            tag.isOnePayOrCash = src.isOnePayOrCash;
            tag.daysToFirstPayment = src.daysToFirstPayment;
            tag.applyOddDaysInterest = src.applyOddDaysInterest;
            tag.applyInterestSavedEarlyPayment = src.applyInterestSavedEarlyPayment;
            // Warranty follows the same pattern as Customer: a new DalvoroRequestWarranty when src
            // has one, otherwise tag.Warranty becomes null.
            tag.Warranty = src.Warranty == null ? null : new DalvoroRequestWarranty()
            {
                Charge = src.Warranty.Charge,
                Cost = src.Warranty.Cost,
                MSRP = src.Warranty.MSRP,
                ForceSale = src.Warranty.ForceSale
            };
            tag.wearcareCharge = src.wearcareCharge;
            tag.wearcareCost = src.wearcareCost;
            tag.mPencilSpreadType = src.mPencilSpreadType;
            tag.mPencilSpreadValue = src.mPencilSpreadValue;
            // Copying through a List and ToArray gives tag its own array. For example, src.Cash
            // {0, 1000, 2500} yields a new three-element array, so setting tag.Cash[1] = 500
            // leaves src.Cash[1] at 1000.
            tag.Cash = src.Cash != null ? new List<double>(src.Cash).ToArray() : null;
            tag.Term = src.Term != null ? new List<int>(src.Term).ToArray() : null;
            // The container and its Criteria are allocated here, while each rebate element is
            // passed to RebateDeepCopy. A null Criteria and a null Rebate array each stay null
            // independently of the other.
            tag.Rebate = src.Rebate == null ? null : new RebateContainer()
            {
                Criteria = src.Rebate.Criteria == null ? null : new RebateCriteria()
                {
                    customerType = src.Rebate.Criteria.customerType,
                    customerZIP = src.Rebate.Criteria.customerZIP,
                    dealerZIP = src.Rebate.Criteria.dealerZIP
                },
                Rebate = src.Rebate.Rebate == null ? null : src.Rebate.Rebate.Select(f => RebateDeepCopy.deepCopy(f)).ToArray()
            };
            // Fees map one to one through CustomFeeDeepCopy, so the copy has as many fees as src,
            // in the same order.
            tag.Fee = src.Fee == null ? null : src.Fee.Select(f => CustomFeeDeepCopy.deepCopy(f)).ToArray();
            // Each override's Data is rebuilt as new DalvoroTermValue objects. The Override
            // elements themselves are read directly, so none of them may be null.
            tag.Override = src.Override == null ? null : src.Override.Select(f => new DalvoroOverride() {
                Data = f.Data == null ? null : f.Data.Select(z=>new DalvoroTermValue(){ Term=z.Term, Value=z.Value}).ToArray(),
                Name=f.Name,
                Type=f.Type,
                ignoreAPRModifiers=f.ignoreAPRModifiers
            }).ToArray();
            // The Lender list inside each spread participation override goes through
            // LenderNameCodeTierDeepCopy, the same helper the request filter copy uses for its
            // lender lists.
            tag.spreadParticipationOverride = src.spreadParticipationOverride == null ? null : src.spreadParticipationOverride.Select(f => new DalvoroSpreadParticipationOverride()
            {
                Lender=( f.Lender==null? null:  f.Lender.Select(z=>LenderNameCodeTierDeepCopy.deepCopy(z)).ToArray()),
                maxRateMarkup=f.maxRateMarkup,
                Participation=f.Participation,
                specialStandard=f.specialStandard,
                Type=f.Type
            }).ToArray();
            // Rate markup gets a new DalvoroRateMarkup with acceptLowerMaxRate, APR and Factor,
            // and a null markup in src clears tag's markup.
            tag.rateMarkup = src.rateMarkup == null ? null : new DalvoroRateMarkup()
            {
                acceptLowerMaxRate = src.rateMarkup.acceptLowerMaxRate,
                APR = src.rateMarkup.APR,
                Factor = src.rateMarkup.Factor
            };
            tag.paymentSchedule = src.paymentSchedule == null ? null : new DalvoroPaymentSchedule()
            {
                Fee = src.paymentSchedule.Fee,
                Type = src.paymentSchedule.Type,
                calcType = src.paymentSchedule.calcType,
                oddDaysInterestCalcType = src.paymentSchedule.oddDaysInterestCalcType
            };
            // desiredPaidReserveRange is assigned directly rather than rebuilt, so if its type is
            // a reference type, the copy and src refer to the same object.
            tag.desiredPaidReserve = src.desiredPaidReserve;
            tag.desiredPaidReserveRange = src.desiredPaidReserveRange;
            tag.maximizePaidReserve = src.maximizePaidReserve;
            tag.dealerIncentiveReducesPrice = src.dealerIncentiveReducesPrice;
            // dealerIncentiveReducesPricePortion is passed through MiscellaneousDeepCopy instead
            // of being assigned directly like the flags around it.
            tag.dealerIncentiveReducesPricePortion = MiscellaneousDeepCopy.deepCopy(src.dealerIncentiveReducesPricePortion);
            tag.paidReserveReducesPrice = src.paidReserveReducesPrice;
            // From here to the end, the tax, title and registration settings are plain
            // assignments. Whether the copy can share state with src through any of them depends
            // on that member's type.
            tag.zeroOutFlatFee = src.zeroOutFlatFee;
            tag.taxExemptAmount = src.taxExemptAmount;
            tag.applyExtraTaxRate = src.applyExtraTaxRate;
            tag.applySupplementalTitleFee = src.applySupplementalTitleFee;
            tag.collectTireFee = src.collectTireFee;
            tag.dontApplySupplementalTitleFee = src.dontApplySupplementalTitleFee;
            tag.applyZeroEmissionTaxExemption = src.applyZeroEmissionTaxExemption;
            tag.transferRegistration = src.transferRegistration;
            tag.waiveRegistrationFee = src.waiveRegistrationFee;
            tag.registrationFee = src.registrationFee;
            tag.registrationFeeAdjustment = src.registrationFeeAdjustment;
            tag.registrationTransferFeeUsedVehicle = src.registrationTransferFeeUsedVehicle;
            tag.suppTitleFeeBasedOnAdjustedPrice = src.suppTitleFeeBasedOnAdjustedPrice;
            tag.exemptRebateFromTax = src.exemptRebateFromTax;
            tag.exemptTradeInFromTax = src.exemptTradeInFromTax;
            tag.exemptTradeInACVFromTax = src.exemptTradeInACVFromTax;
            tag.applyCAFTaxExempion = src.applyCAFTaxExempion;
            tag.applyTradeInCreditLimit = src.applyTradeInCreditLimit;
            tag.hasAffidivit = src.hasAffidivit;
            tag.taxDeficiency = src.taxDeficiency;
            tag.includeDeficiencyInProfit = src.includeDeficiencyInProfit;
            tag.calculateRegistrationFee = src.calculateRegistrationFee;
            tag.registrationYears = src.registrationYears;
            tag.registrationMonths = src.registrationMonths;
            tag.registrationIsSeasonal = src.registrationIsSeasonal;
            tag.collectLienFeesFromLender = src.collectLienFeesFromLender;
            tag.registerAsCommercialAndPassengerVehicle = src.registerAsCommercialAndPassengerVehicle;
            tag.registerAsPassengerVehicle = src.registerAsPassengerVehicle;
            tag.registerElectronically = src.registerElectronically;
            tag.registrationDate = src.registrationDate;
            tag.registrationExpirationDate = src.registrationExpirationDate;
            tag.safetyRating = src.safetyRating;
            tag.registrationFeePeriod = src.registrationFeePeriod;
            tag.registrationExpirationTransferDate = src.registrationExpirationTransferDate;
            tag.OriginalPrice = src.OriginalPrice;
            tag.OriginalYearSold = src.OriginalYearSold;
            tag.firstRegistrationDate = src.firstRegistrationDate;
            tag.enrolledOReGO = src.enrolledOReGO;
            tag.collectRecreationFee = src.collectRecreationFee;
            tag.electAlternativeFuelLicensePlate = src.electAlternativeFuelLicensePlate;
            tag.certificateOfOrigin = src.certificateOfOrigin;
            tag.lienWithUCC = src.lienWithUCC;
            tag.inProgramArea = src.inProgramArea;
            tag.payRegistrationFeeForTwoMonths = src.payRegistrationFeeForTwoMonths;
            tag.hasPlateTransfer = src.hasPlateTransfer;
            tag.hasCompletedPlateTransferApplicationForm = src.hasCompletedPlateTransferApplicationForm;
            tag.plateTransferPreviousRegistrationFee = src.plateTransferPreviousRegistrationFee;
            tag.plateTransferPreviousPeriodInMonths = src.plateTransferPreviousPeriodInMonths;
            tag.plateTransferMonthsPaid = src.plateTransferMonthsPaid;
            tag.plateTransferPreviousVehicleMSRP = src.plateTransferPreviousVehicleMSRP;
            tag.plateTransferPreviousVehicleYear = src.plateTransferPreviousVehicleYear;
            tag.plateTransferPreviousVehicleRegistrationRemainingMonths = src.plateTransferPreviousVehicleRegistrationRemainingMonths;
            tag.plateTransferPreviousVehicleIsTruck = src.plateTransferPreviousVehicleIsTruck;
            tag.plateTransferPreviousVehicleWeight = src.plateTransferPreviousVehicleWeight;
            tag.duplicatePlateFee = src.duplicatePlateFee;
            tag.signatureCount = src.signatureCount;
            tag.applyUsedVehicleTaxRegistration = src.applyUsedVehicleTaxRegistration;
            tag.taxBasedOnPrice = src.taxBasedOnPrice;
            tag.registrationServiceBranch = src.registrationServiceBranch;
            tag.excludeWheelTax = src.excludeWheelTax;
            tag.hasRegistrationCredit = src.hasRegistrationCredit;
            tag.registrationCreditIsTruck = src.registrationCreditIsTruck;
            tag.registrationCreditVehicleYear = src.registrationCreditVehicleYear;
            tag.registrationCreditWeightOrGWR = src.registrationCreditWeightOrGWR;
            // The custom registration fee override is copied by
            // DalvoroCustomRegistrationFeeDeepCopy, so the copy does not share it with the source.
            tag.registrationFeeOverride = DalvoroCustomRegistrationFeeDeepCopy.deepCopy(src.registrationFeeOverride);
            // A member added to DalvoroRequestCommon needs its own line in this method; otherwise
            // tag keeps its previous value for that member.
            tag.collectPassportToParksFee = src.collectPassportToParksFee;
        }
    }
}
