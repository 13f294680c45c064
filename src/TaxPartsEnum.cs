/*
 * Classifies the parts a tax amount divides into, with Undefined as the zero default.
 */
namespace DALVORO.Core
{
    public enum TaxPartsEnum
    {
        Undefined = 0,
        CCR = 1,
        CustomFee = 2,
        MonthlyUse = 3,
        SalesTax = 4,
        Other = 5
    }
}
