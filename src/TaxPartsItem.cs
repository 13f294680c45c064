/*
 * Splits a tax part into municipality parts, each with its own rate and amount; the list is null
 * until assigned.
 */
using System.Collections.Generic;

namespace DALVORO.Core
{
    public  class TaxPartsItem
    {
        public TaxPartsEnum taxPart;
        public  List<MunicipalityTaxPartItem> municipalityTaxPartItems;
    }
   
    public class MunicipalityTaxPartItem
    {
        public MunicipalityTaxPartsEnum municipalityTaxPart;
        public double taxRate;
        public double taxAmount;
    }
}
