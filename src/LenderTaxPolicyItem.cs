/*
 * Lender tax flags: taxes and warranty in advance, and gas guzzler tax exclusions.
 */
namespace DALVORO.Core
{
    public class LenderTaxPolicyItem
    {
        public bool TaxesInAdvance;
        public bool WarrantyInAdvance;
        public bool GasGuzzlerTaxExcludedFromResidual;
        public bool GasGuzzlerTaxExcludedFromAdvance;
    }
}
