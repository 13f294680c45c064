/*
 * Computes itemized tax on custom fees and splits recorded fee tax amounts into RTA, city, county
 * and state parts. calcItemizedFeeTax filters fees by type, taxable flag and taxInCap, taxes each
 * one, records the tax on the fee's own taxAndFee and returns the rounded sum; its two shorter
 * overloads forward to the full one. The breakdown walks each taxable fee's taxAndFee items and
 * replaces their municipalityTaxPartItems lists. It goes through a handler held on the
 * ScanContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core
{
    /// <summary>
    /// Class to share general tax and fee calculation and municipality break down logic
    /// </summary>
    public static class TaxAndFeeCalcAndMunicipalityBreakdown
    {
        /// <summary>
        /// Item sections keyed by these three tax types are skipped by
        /// TaxAndFeebreakDownToMunicipalityTaxPortions.
        /// </summary>
        public static HashSet<TaxAndFeeTypeEnum> nonItemizeable = new HashSet<TaxAndFeeTypeEnum>
        {
            TaxAndFeeTypeEnum.cityTax,
            TaxAndFeeTypeEnum.countyTax,
            TaxAndFeeTypeEnum.stateTax
        };
        /// <summary>
        /// this runs tax calculation on the fee's tax item, but doesn't need to be reassigned into custom fee item as
        /// references are maintained.
        /// </summary>
        static public double calcItemizedFeeTax(this IEnumerable<CustomFee> fees,
                customFeeTypeEnum feeType,
                TaxAndFeeTypeEnum taxType,
                double taxRate,
                bool? inCap
            )
        {
            // The exempt amount starts at zero, and whatever cover leaves in it is thrown away, as
            // is the unrounded total.
            double unneeded = 0;
            double unrounded;
            return calcItemizedFeeTax(fees, feeType, taxType, taxRate, inCap, ref unneeded, out unrounded);
        }
        static public double calcItemizedFeeTax(this IEnumerable<CustomFee> fees,
                customFeeTypeEnum feeType,
                TaxAndFeeTypeEnum taxType,
                double taxRate,
                bool? inCap,
                out double unrounded
            )
        {
            // Works like the overload above but hands the unrounded total back to the caller.
            double unneeded = 0;
            return calcItemizedFeeTax(fees, feeType, taxType, taxRate, inCap, ref unneeded, out unrounded);
        }
        /// <summary>
        /// Sums the tax on taxable fees of feeType whose taxInCap matches inCap (null matches
        /// both), and logs each fee's tax on its own taxAndFee. taxExemptAmount is shared across
        /// the matching fees and passed to DalvoroPrimitive.cover together with each fee's value
        /// before taxing. Repeated calls add new entries to taxAndFee.
        /// </summary>
        static public double calcItemizedFeeTax(this IEnumerable<CustomFee> fees,
                customFeeTypeEnum feeType,
                TaxAndFeeTypeEnum taxType,
                double taxRate,
                bool? inCap,
                ref double taxExemptAmount,
                out double unrounded
            )
        {
            // unrounded has to be set before the null return because it is an out parameter, so
            // null fees give 0 and 0.
            unrounded = 0;
            if (fees == null) return 0;
            var ret = 0.0d;
            // inCap is matched against each fee's taxInCap, not its inCap; null takes fees from
            // both rows.
            foreach (var fee in fees.Where(f => f.strongType == feeType && 
                    f.Taxable &&
                    (inCap == null || inCap.Value == f.taxInCap)
            ))
            {
                // Creating the record here lets the itemized tax be stored on fees that had none.
                if(fee.taxAndFee == null)
                {
                    fee.taxAndFee = new TaxAndFee();
                }
                // value is a local copy, so whatever cover does to it changes the taxed amount but
                // never fee.Value. taxExemptAmount is shared by ref, so its use by one fee carries
                // over to the next.
                var value = fee.Value;
                DalvoroPrimitive.cover(ref taxExemptAmount, ref value);
                var unroundedTax = value * taxRate;
                // Each fee's tax is rounded to cents, half away from zero, and the unrounded sum
                // is kept apart. Two fees of 10.05 at rate 0.05 each give 0.5025, which rounds to
                // 0.50, so ret is 1.00 while unrounded is 1.005.
                var roundedTax = Math.Round(unroundedTax, 2, MidpointRounding.AwayFromZero);
                unrounded += unroundedTax;
                ret += roundedTax;
                fee.taxAndFee.Add(false, taxType, false, taxRate, value, roundedTax, roundedTax);
            }
            // Rounds once more because adding rounded doubles can leave binary fractions.
            return Math.Round(ret, 2, MidpointRounding.AwayFromZero);
        }
        /// <summary>
        /// Detect specific tax portion and un-itemized taxes and apply to each fee.
        /// </summary>
        /// <param name="taxAndFee"></param>
        /// <param name="sctx"></param>
        /// <param name="deal"></param>
        static public void TaxAndFeebreakDownToMunicipalityTaxPortions(this TaxAndFee taxAndFee, ScanContext sctx, Deal deal) 
        {
            // A null record is ignored; past this line, sctx and deal are read at once and must
            // not be null.
            if (taxAndFee == null) return;
            // With no city, county or state rate there is nothing to split, so existing part lists
            // are left as they are.
            if (sctx.CityTaxRate == 0 && sctx.CountyTaxRate == 0 && deal.stateTaxRate == 0) return;

            foreach (var section in taxAndFee.Items.Where(f => !nonItemizeable.Contains(f.Key)))
            {
                foreach(var iFee in section.Value)
                {
                    var fee = iFee.Value;
                    // Null items, zero tax and warranty tax are skipped and keep any earlier part
                    // list.
                    if (fee == null || fee.Tax == 0 || fee.strongType == TaxAndFeeTypeEnum.warrantyTax) continue;

                    // An item whose Percent matches the deal's state rate (compareValue with
                    // tolerance 0.00000001 returning 0) is treated as pure state tax, so all of
                    // its tax goes to the state part.
                    var isDealState = fee.Percent.compareValue(deal.stateTaxRate, 0.00000001) == 0;
                    // Each local share is its rate's fraction of the item's Percent, applied to
                    // its Tax. A Percent of 0 gives 0, which avoids dividing by zero, and RTA is
                    // also 0 when sctx.ignoreRTATaxinMunicipalityTaxBreakdown is true.
                    var rta = isDealState || fee.Percent == 0 || sctx.ignoreRTATaxinMunicipalityTaxBreakdown == true  ? 0 : Math.Round((sctx.RTATaxRate / fee.Percent) * fee.Tax, 2, MidpointRounding.AwayFromZero);
                    var city = isDealState || fee.Percent == 0 ? 0 : Math.Round((sctx.CityTaxRate / fee.Percent) * fee.Tax, 2, MidpointRounding.AwayFromZero);
                    var county = isDealState || fee.Percent == 0 ? 0 : Math.Round((sctx.CountyTaxRate / fee.Percent) * fee.Tax, 2, MidpointRounding.AwayFromZero);
                    // State takes the remainder, so the parts add back to fee.Tax and the state
                    // part absorbs rounding. For example, Percent 0.07 and Tax 7.00 with city
                    // 0.01, county 0.005 and RTA 0 give city 1.00, county 0.50 and state 5.50.
                    var state = Math.Round(fee.Tax - county - city - rta, 2, MidpointRounding.AwayFromZero);
                    // A new list replaces the old one on each run, so repeated breakdowns do not
                    // pile up parts; parts that come to zero are left out.
                    fee.municipalityTaxPartItems = new List<MunicipalityTaxPartItem>();
                    if (rta != 0)
                    {
                        fee.municipalityTaxPartItems.Add(new MunicipalityTaxPartItem
                        {
                            municipalityTaxPart = MunicipalityTaxPartsEnum.RTA,
                            taxRate = sctx.RTATaxRate,
                            taxAmount = rta
                        });
                    }
                    if (city != 0)
                    {
                        fee.municipalityTaxPartItems.Add(new MunicipalityTaxPartItem
                        {
                            municipalityTaxPart = MunicipalityTaxPartsEnum.City,
                            taxRate = sctx.CityTaxRate,
                            taxAmount = city
                        });
                    }
                    if (county != 0)
                    {
                        fee.municipalityTaxPartItems.Add(new MunicipalityTaxPartItem
                        {
                            municipalityTaxPart = MunicipalityTaxPartsEnum.County,
                            taxRate = sctx.CountyTaxRate,
                            taxAmount = county
                        });
                    }
                    // The state part records deal.stateTaxRate as its rate even though its amount
                    // is the remainder.
                    if (state != 0)
                    {
                        fee.municipalityTaxPartItems.Add(new MunicipalityTaxPartItem
                        {
                            municipalityTaxPart = MunicipalityTaxPartsEnum.State,
                            taxRate = deal.stateTaxRate,
                            taxAmount = state
                        });
                    }
                }
            }
        }
        static public void breakDownToMunicipalityTaxPortions(this IEnumerable<CustomFee> fees, ScanContext sctx, Deal deal)
        {
            // The work is done by the handler stored on sctx under this name, which need not be
            // the method above; with no handler, nothing happens.
            if (fees == null || sctx.TaxAndFeebreakDownToMunicipalityTaxPortions == null) return;
            
            // Only taxable fees that have at least one item section are passed on.
            foreach (var fee in fees.Where(f => f.Taxable && f.taxAndFee?.Items != null && f.taxAndFee.Items.Any()))
            {
                sctx.TaxAndFeebreakDownToMunicipalityTaxPortions(fee.taxAndFee, sctx, deal);
            }
        }
    }
}
