/*
 * Holds lease tax settings on top of DalvoroRequestTaxCommon: rates for use tax, cap cost
 * reduction tax, and lender and member fees, and flags that choose whether each tax or fee is
 * collected in the cap, collected at inception, or exempted. These are public fields rather than
 * properties, and the value types default to false and 0 when a caller leaves them unset.
 * capCostReductionTaxableMonths is nullable, so null stays distinct from zero.
 */
namespace DALVORO.Core
{
    public class DalvoroRequestTaxLease : DalvoroRequestTaxCommon
    {
        public double useTaxRate;
        public bool collectSalesTaxInCap;
        public bool collectInventoryTaxInCap;

        public bool collectLendersAndMembersFeeInCap;
        public bool taxAcquisitionFeeIfFeeInCap;

        public bool collectAcquisitionFeeTaxInCap;

        public double capCostReductionTaxRate;

        public double lendersAndMembersFeeRate;

        public bool collectCityTaxInInception;
        public bool collectCountyTaxInception;
        public bool collectStateTaxInInception;
        public bool collectSingleArticleTaxInInception;
        public bool collectLocalBusinessTaxInInception;
        public bool collectlocalBusinessAftermarketTaxInInception;
        public bool exemptCashFromCCRTax;
        public bool exemptRebateFromCCRTax;
        public bool exemptTradeEquityFromCCRTax;
        public bool exemptRegistrationFeeFromTax;
        public bool exemptInceptionFeesFromTax;
        public bool applyDiscretionarySurtaxCap;
        public bool doNotUseTradeAllowanceForTaxCredit;
        public bool applyInterestTaxOnCappedDownpaymentTax;

        public int? capCostReductionTaxableMonths;

        public bool removeTradeEquityAppliedToFeesFromTaxCalc;
        public bool applyTradeInTaxExemptionToCashCCRTax;
        public bool applyTradeInTaxExemptionToRebateCCRTax;
    }
}
