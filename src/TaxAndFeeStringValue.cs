/*
 * Holds a described tax or fee amount with an optional type, and an AllInPrice that lists such
 * items next to a separately stored Total.
 */
using System;

namespace DALVORO.Core
{
    public class TaxAndFeeStringValue
    {
        public TaxAndFeeTypeEnum? Type;
        public string Description;
        public double Value;
    }
    public class AllInPrice
    {
        public TaxAndFeeStringValue[] Item;
        public double Total;
    }
}
