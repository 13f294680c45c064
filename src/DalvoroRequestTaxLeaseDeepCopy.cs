/*
 * Copies lease tax requests, either into a new lease request or into a new retail request that
 * carries only the settings shared by both. Each method first sets the lease-specific fields, if
 * there are any, and then lets DalvoroRequestTaxCommonDeepCopy.copyTo fill in the shared ones. A
 * null source gives null.
 */
using System.Linq;

namespace DALVORO.Core
{
    public static class DalvoroRequestTaxLeaseDeepCopy
    {
        /// <summary>
        /// This is used to generate a retail calculated from a lease tax calculation, which is used to infer tax information on
        /// lease's CCR tax, since CCR tax uses retail implementation.
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        public static DalvoroRequestTaxRetail toRetail(this DalvoroRequestTaxLease src)
        {
            if (src == null) return null;
            var ret = new DalvoroRequestTaxRetail();
            // Only the shared settings reach the retail request. Lease-only fields such as
            // capCostReductionTaxRate are dropped, and retail-only fields such as flatTax keep the
            // values a new DalvoroRequestTaxRetail starts with.
            DalvoroRequestTaxCommonDeepCopy.copyTo(src, ret);
            return ret;
        }
        public static DalvoroRequestTaxLease deepCopy(this DalvoroRequestTaxLease src)
        {
            if (src == null) return null;
            // The initializer covers the lease-specific fields only; the shared tax fields are not
            // listed here and come from copyTo below.
            var ret = new DalvoroRequestTaxLease
            {
                capCostReductionTaxRate = src.capCostReductionTaxRate,
                collectCityTaxInInception = src.collectCityTaxInInception,
                collectCountyTaxInception = src.collectCountyTaxInception,
                collectlocalBusinessAftermarketTaxInInception = src.collectlocalBusinessAftermarketTaxInInception,
                collectLocalBusinessTaxInInception = src.collectLocalBusinessTaxInInception,
                collectSalesTaxInCap = src.collectSalesTaxInCap,
                collectInventoryTaxInCap = src.collectInventoryTaxInCap,
                collectLendersAndMembersFeeInCap = src.collectLendersAndMembersFeeInCap,
                taxAcquisitionFeeIfFeeInCap = src.taxAcquisitionFeeIfFeeInCap,
                collectAcquisitionFeeTaxInCap = src.collectAcquisitionFeeTaxInCap,
                collectSingleArticleTaxInInception = src.collectSingleArticleTaxInInception,
                collectStateTaxInInception = src.collectStateTaxInInception,
                lendersAndMembersFeeRate = src.lendersAndMembersFeeRate,
                useTaxRate = src.useTaxRate,
                exemptCashFromCCRTax = src.exemptCashFromCCRTax,
                exemptRebateFromCCRTax = src.exemptRebateFromCCRTax,
                exemptTradeEquityFromCCRTax = src.exemptTradeEquityFromCCRTax,
                exemptRegistrationFeeFromTax = src.exemptRegistrationFeeFromTax,
                exemptInceptionFeesFromTax = src.exemptInceptionFeesFromTax,
                applyDiscretionarySurtaxCap = src.applyDiscretionarySurtaxCap,
                doNotUseTradeAllowanceForTaxCredit = src.doNotUseTradeAllowanceForTaxCredit,
                applyInterestTaxOnCappedDownpaymentTax = src.applyInterestTaxOnCappedDownpaymentTax,
                capCostReductionTaxableMonths = src.capCostReductionTaxableMonths,
                removeTradeEquityAppliedToFeesFromTaxCalc = src.removeTradeEquityAppliedToFeesFromTaxCalc,
                applyTradeInTaxExemptionToCashCCRTax = src.applyTradeInTaxExemptionToCashCCRTax,
                applyTradeInTaxExemptionToRebateCCRTax = src.applyTradeInTaxExemptionToRebateCCRTax,
            };
            // Both arguments are non-null at this point, so copyTo always performs its copy here.
            DalvoroRequestTaxCommonDeepCopy.copyTo(src, ret);
            return ret;
        }
    }
}
