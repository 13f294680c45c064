/*
 * Accumulates custom fee amounts per fee type into four two-row tables, with row 0 for amounts
 * collected at inception and row 1 for amounts carried in the cap. AssignFrom(fees) clears every
 * table and rebuilds the totals and taxable bases from the fee list. Tax and tax rate cells are
 * filled in afterwards through the setters. Because AssignFrom also clears tax and taxRate, any
 * setter call made before it is lost. The second AssignFrom copies another tracker's four tables
 * into this one cell by cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core
{
    public class CustomFeeTaxTracker
    {
        #region Data
        /// <summary>
        /// Each table has two rows indexed by (int)customFeeTypeEnum; the constructor argument is
        /// only a starting capacity, so the rows stay empty until the constructor adds zeroes.
        /// </summary>
        private List<List<double>> taxableBase = new List<List<double>>
        {
            new List<double>((int) Enum.GetValues(typeof(customFeeTypeEnum)).Cast<customFeeTypeEnum>().Last()),
            new List<double>((int) Enum.GetValues(typeof(customFeeTypeEnum)).Cast<customFeeTypeEnum>().Last())
        };
        private List<List<double>> total = new List<List<double>>
        {
            new List<double>((int) Enum.GetValues(typeof(customFeeTypeEnum)).Cast<customFeeTypeEnum>().Last()),
            new List<double>((int) Enum.GetValues(typeof(customFeeTypeEnum)).Cast<customFeeTypeEnum>().Last())
        };
        private List<List<double>> tax = new List<List<double>>
        {
            new List<double>((int) Enum.GetValues(typeof(customFeeTypeEnum)).Cast<customFeeTypeEnum>().Last()),
            new List<double>((int) Enum.GetValues(typeof(customFeeTypeEnum)).Cast<customFeeTypeEnum>().Last())
        };
        private List<List<double>> taxRate = new List<List<double>>
        {
            new List<double>((int) Enum.GetValues(typeof(customFeeTypeEnum)).Cast<customFeeTypeEnum>().Last()),
            new List<double>((int) Enum.GetValues(typeof(customFeeTypeEnum)).Cast<customFeeTypeEnum>().Last())
        };

        #endregion
        #region Constructor
        public CustomFeeTaxTracker()
        {
            // Adds one zero per member of customFeeTypeEnum, so every row of every table has the
            // same Count and each enum value has a slot before any getter or setter runs.
            Action<List<double>> addZeroes = delegate (List<double> list)
            {
                foreach (var v in Enum.GetValues(typeof(customFeeTypeEnum)))
                {
                    list.Add(0);
                }
            };
            foreach(var v in taxableBase)
            {
                addZeroes(v);
            }
            foreach (var v in total)
            {
                addZeroes(v);
            }
            foreach (var v in tax)
            {
                addZeroes(v);
            }
            foreach (var v in taxRate)
            {
                addZeroes(v);
            }
        }
        #endregion
        #region methodes
        /// <summary>
        /// Members named InCap use row 1 and those named InInception use row 0; each reads or
        /// writes a single cell and recomputes nothing.
        /// </summary>
        public double getTotalTaxableBaseInCap(customFeeTypeEnum feeType)
        {
            return taxableBase[1][(int)feeType];
        }
        public double getTotalTaxableBaseInInception(customFeeTypeEnum feeType)
        {
            return taxableBase[0][(int)feeType];
        }
        public double getTotalInCap(customFeeTypeEnum feeType)
        {
            return total[1][(int)feeType];
        }
        public double getTotalInInception(customFeeTypeEnum feeType)
        {
            return total[0][(int)feeType];
        }
        public double getTaxInCap(customFeeTypeEnum feeType)
        {
            return tax[1][(int)feeType];
        }
        public double getTaxInInception(customFeeTypeEnum feeType)
        {
            return tax[0][(int)feeType];
        }
        public void setTaxInCap(customFeeTypeEnum feeType, double Value)
        {
            tax[1][(int)feeType] = Value;
        }
        public void setTaxInInception(customFeeTypeEnum feeType, double Value)
        {
            tax[0][(int)feeType] = Value;
        }
        public double getTaxRateInCap(customFeeTypeEnum feeType)
        {
            return taxRate[1][(int)feeType];
        }
        public double getTaxRateInInception(customFeeTypeEnum feeType)
        {
            return taxRate[0][(int)feeType];
        }
        public void setTaxRateInCap(customFeeTypeEnum feeType, double Value)
        {
            taxRate[1][(int)feeType] = Value;
        }
        public void setTaxRateInInception(customFeeTypeEnum feeType, double Value)
        {
            taxRate[0][(int)feeType] = Value;
        }
        /// <summary>
        /// Sets every cell to 0 but keeps the rows and their Count, so indexing by fee type stays
        /// valid afterwards.
        /// </summary>
        static private void zeroOut(List<List<double>> list)
        {
            foreach (var v in list)
            {
                for (var i = 0; i < v.Count; i++)
                {
                    v[i] = 0;
                }
            }
        }
        public void AssignFrom(IEnumerable<CustomFee> fees)
        {
            zeroOut(taxableBase);
            zeroOut(total);
            zeroOut(tax);
            zeroOut(taxRate);
            // A null list leaves all four tables at zero rather than keeping their earlier values.
            if (fees == null) return;
            foreach (var fee in fees)
            {
                // inCap picks the row for the fee's full value, so a fee with inCap false is
                // counted in row 0 (inception).
                var list = total[fee.inCap ? 1 : 0];
                list[(int)fee.strongType] += fee.Value;
                // The taxable base is placed by taxInCap, not inCap, so one fee can land in
                // different rows of total and taxableBase. For example, Value 100 with inCap
                // false, Taxable true and taxInCap true adds 100 to total[0] and to taxableBase[1]
                // at the fee's type. Fees of the same type add up.
                if (fee.Taxable)
                {
                    list = taxableBase[fee.taxInCap ? 1 : 0];
                    list[(int)fee.strongType] += fee.Value;
                }
            }
        }
        public void AssignFrom(CustomFeeTaxTracker tracker)
        {
            // A null tracker leaves this one unchanged, unlike AssignFrom with a null fee list,
            // which zeroes everything.
            if (tracker == null) return;
            Action<List<List<double>>, List<List<double>>> copy = delegate (List<List<double>> src, List<List<double>> tgt)
            {
                // Copies in place into the existing lists, so the target rows keep their identity;
                // rows of both trackers have the same shape because each was built by the
                // constructor.
                for (var l = 0; l < src.Count; l++)
                {
                    var src_ = src[l];
                    var tgt_ = tgt[l];
                    for (var i = 0; i < src_.Count; i++)
                    {
                        tgt_[i] = src_[i];
                    }
                }
            };

            copy(tracker.total, total);
            copy(tracker.tax, tax);
            copy(tracker.taxableBase, taxableBase);
            copy(tracker.taxRate, taxRate);

        }

        #endregion
    }
}
