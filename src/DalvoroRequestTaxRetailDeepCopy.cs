/*
 * Makes a new retail tax request from an existing one by copying its three retail-only fields and
 * then the shared tax settings through copyTo, and returns null for null input.
 */
namespace DALVORO.Core
{
    public static class DalvoroRequestTaxRetailDeepCopy
    {
        public static DalvoroRequestTaxRetail deepCopy(this DalvoroRequestTaxRetail src)
        {
            if (src == null) return null;
            var ret = new DalvoroRequestTaxRetail
            {
                collectGaragedStateSalesTax = src.collectGaragedStateSalesTax,
                flatTax = src.flatTax,
                excludePropertyTaxInRegistrationFee = src.excludePropertyTaxInRegistrationFee,
            };
            DalvoroRequestTaxCommonDeepCopy.copyTo(src, ret);
            return ret;
        }
    }
}
