/*
 * Adds a garaged-state switch, a flat tax and a property tax exclusion.
 */
namespace DALVORO.Core
{
    public class DalvoroRequestTaxRetail : DalvoroRequestTaxCommon
    {

        public bool collectGaragedStateSalesTax;

        public double flatTax;

        public bool excludePropertyTaxInRegistrationFee;

    }
}
