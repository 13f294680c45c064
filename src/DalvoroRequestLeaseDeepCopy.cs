/*
 * Builds an independent copy of a lease request. The fee markup, lender tax-exempt, rate markup
 * and lender calc-type arrays are rebuilt element by element. Tax, outOfStateTax, Filter and
 * Generic go through their own deepCopy helpers. accountRegions and the flag fields are assigned
 * directly. DalvoroRequestCommonDeepCopy.deepCopy(src, tgt) then fills in the fields that the
 * lease request shares with the common request type.
 */
using System.Linq;

namespace DALVORO.Core
{
	/// <summary>
	/// Extension holder, so callers can write lease.deepCopy() as well as calling
	/// DalvoroRequestLeaseDeepCopy.deepCopy(lease).
	/// </summary>
	public static class DalvoroRequestLeaseDeepCopy
	{
		/// <summary>
		/// A null source returns null. Inside the initializer, each nullable collection is tested
		/// with ?. or a null ternary first, so a null array in the source stays null in the copy
		/// instead of becoming empty. annualMileage and each calcType array are copied through a
		/// List and then ToArray, which yields a new array with the same elements in the same
		/// order.
		/// </summary>
		public static DalvoroRequestLease deepCopy(this DalvoroRequestLease src)
		{
			if (src == null) { return null; }

			// Create new object copying simple types and shallow copied objects
			DalvoroRequestLease tgt = new DalvoroRequestLease
			{
				accountRegions = src.accountRegions,
				acquisitionFeeMarkup = src.acquisitionFeeMarkup?.Select(f => new DalvoroAcquisitionFeeMarkup
				{
					lenderCode = f.lenderCode,
					Value = f.Value
				}).ToArray(),
				Tax = DalvoroRequestTaxLeaseDeepCopy.deepCopy(src.Tax),
				outOfStateTax = DalvoroRequestTaxLeaseDeepCopy.deepCopy(src.outOfStateTax),
				annualMileage = src.annualMileage == null ? null : new System.Collections.Generic.List<int>(src.annualMileage).ToArray(),
				Filter = DalvoroRequestFilterLeaseDeepCopy.deepCopy(src.Filter),
				Generic = src.Generic?.deepCopy(),
				lenderTaxExempt = src.lenderTaxExempt?.Select(f => new StringDoubleTuple { doubleValue = f.doubleValue, stringValue = f.stringValue }).ToArray(),
				rateMarkupEx = src.rateMarkupEx?.Select(f =>
				{
					// Each markup entry gets a new Lender array, with every element passed through
					// LenderNameCodeTierDeepCopy, and a new Term array whose entries carry APR,
					// Factor, Term and acceptLowerMaxRate. SpecialStandard is assigned as it
					// stands.
					return new DalvoroRateMarkupExLease
					{
						Lender = f.Lender?.Select(z => LenderNameCodeTierDeepCopy.deepCopy(z)).ToArray(),
						SpecialStandard = f.SpecialStandard,
						Term = f.Term == null ? null : f.Term.Select(z => new DalvoroRateMarkupExTermLease
						{
							APR = z.APR,
							Factor = z.Factor,
							Term = z.Term,
							acceptLowerMaxRate = z.acceptLowerMaxRate
						}).ToArray()
					};
				}).ToArray(),
				lenderCalcType = src.lenderCalcType == null ? null : src.lenderCalcType.Select(f => new DalvoroLenderCalcType
				{
					calcType = f.calcType == null ? null : new System.Collections.Generic.List<DalvoroConstants.CalcTypeEnum>(f.calcType).ToArray(),
					lenderCode = f.lenderCode
				}).ToArray(),
				collectCCRRebateOnlyTaxType = src.collectCCRRebateOnlyTaxType,
				collectCCRRebateTaxType = src.collectCCRRebateTaxType,
				collectCCRCashTaxType = src.collectCCRCashTaxType,
				collectCCRTradeTaxType = src.collectCCRTradeTaxType,
				noCapCostReductionOnOnePay = src.noCapCostReductionOnOnePay,
				autoMatchInceptionFees = src.autoMatchInceptionFees,
				coverInceptionFeeDeficiencyWithCash = src.coverInceptionFeeDeficiencyWithCash,
				taxFullAmountOfRebates = src.taxFullAmountOfRebates,
				treatTradeInAsCCR = src.treatTradeInAsCCR,
				tradeCoverFeesAndCashBack = src.tradeCoverFeesAndCashBack,
				rebateCanPayTrade = src.rebateCanPayTrade,
				treatRebateAsCCR = src.treatRebateAsCCR,
				treatCashAsCCR = src.treatCashAsCCR,
				treatCashAsCCRForOnePays = src.treatCashAsCCRForOnePays,
				cashCanPayTrade = src.cashCanPayTrade,
				canApplyCashRebateToPayOff = src.canApplyCashRebateToPayOff,
				collectFirstPaymentInCap = src.collectFirstPaymentInCap,
				collectRegistrationFeeInCap = src.collectRegistrationFeeInCap,
				collectAcquisitionFeeInInception = src.collectAcquisitionFeeInInception,
				applyTaxCreditToPayments = src.applyTaxCreditToPayments,
				downPaymentIncludedInSalesTax = src.downPaymentIncludedInSalesTax,
				exemptNegativeEquityFromTax = src.exemptNegativeEquityFromTax,
				exemptCashFromTax = src.exemptCashFromTax,
				supplementalTitleFeeInCap = src.supplementalTitleFeeInCap,
				taxBankFees = src.taxBankFees,
				salesTaxInCap = src.salesTaxInCap,				
				includeAcquisitionFeeIntoSupplementalTitleFeeCalc = src.includeAcquisitionFeeIntoSupplementalTitleFeeCalc,
				surchargeOnCappedDownpaymentTax = src.surchargeOnCappedDownpaymentTax,
				taxCappedInterestOnSalesTax = src.taxCappedInterestOnSalesTax,
				personalPropertyTaxInPayment = src.personalPropertyTaxInPayment,
				taxCostInsteadOfPrice = src.taxCostInsteadOfPrice,
				noInventoryTaxOnNewVehicle = src.noInventoryTaxOnNewVehicle,
				taxExemptForUseTax = src.taxExemptForUseTax,
				dontApplyFirstPaymentWaiver = src.dontApplyFirstPaymentWaiver,
				removeDemoMileageFromAnnualMileage = src.removeDemoMileageFromAnnualMileage,
				collectWasteTireFeeInCap = src.collectWasteTireFeeInCap,
				useAPRFormat = src.useAPRFormat
			};

			// Copy parent class
			DalvoroRequestCommonDeepCopy.deepCopy(src, tgt);

			// The base-type copy runs after the object initializer has built tgt. Without that
			// call, the inherited fields would keep whatever the DalvoroRequestLease constructor
			// gives them.
			return tgt;
		}
	}
}
