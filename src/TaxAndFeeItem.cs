/*
 * Holds one computed tax or fee line: its kind, rate, taxed amount, tax, total, flags and
 * municipal parts, labelled through the enum extension.
 */
using System;
using System.Collections.Generic;

namespace DALVORO.Core
{
    public class TaxAndFeeItem
    {
        public bool isAmountFinancedBased = false;
        public bool isAdvanced=false;

        public string Type;
        public TaxAndFeeTypeEnum strongType;

        public double Percent = 0;
        public double amountTaxed = 0;
        public double Tax=0;
        public double Total=0;
        public List<MunicipalityTaxPartItem> municipalityTaxPartItems;

        public string getDescription()
        {
            // Null when strongType has no label case.
            return this.strongType.tostring();
        }
    }
}
