/*
 * Static helpers for deal arithmetic and display. Currency amounts are compared with a fixed
 * tolerance just under one cent, and other doubles with an epsilon that can be absolute or
 * relative. The compare helpers feed the offset, tax-repair and step-rounding routines, which
 * change their ref or array arguments in place. There are also string formatters for rates and
 * money, and unit conversions. The used-vehicle delegates map a book, market and condition to a
 * UsedVehicleValueTypeEnum and read that key from a dictionary through uvdirect; uv adds the base,
 * add-on and mileage amounts together.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MarketScan.Rebates;

namespace DALVORO.Core
{
    /// <summary>
    /// Holds no instance state. The only mutable state is the public static delegate fields below,
    /// and replacing one of them changes the result of every caller, including uv, which reads
    /// uvadds and uvmileage each time it runs.
    /// </summary>
    public static class DalvoroPrimitive
    {
        private const int fuzzFactor = 1000;
        /// <summary>
        /// Relative scale used by sameValue when the caller passes an epsilon of zero; it is
        /// multiplied by the smaller magnitude of the two operands.
        /// </summary>
        private const double doubleResolution = 1e-12;

        /// <summary>
        /// Public absolute tolerances that nothing in this class reads. Any nonzero epsilon handed
        /// to sameValue or compareValue is applied as an absolute bound, unscaled.
        /// </summary>
        public const double MONEY_FACTOR_EPSILON = 1e-8;
        public const double APR_EPSILON = 1e-4;
        public const double TAX_RATE_EPSILON = 1e-4;

        /* Compare two currency amount considering fuzz factor. */
        public static int compareCurrency(double x, double y)
        {
            // A difference must be strictly greater than 0.009 to count. For example, 10.00
            // against 10.009 returns 0, but 10.00 against 10.01 returns -1, because y - x is about
            // 0.00999 and that exceeds 0.009. The rule applies the same way in both directions, so
            // swapping the arguments flips the sign.
            if (x - y > 0.009)
                return 1;
            else if (y - x > 0.009)
                return -1;
            else
                return 0;
        }

        /// <summary>
        /// True when the two amounts differ by 0.009 or less. Because of that band, equality is not
        /// transitive: 0.000 matches 0.008 and 0.008 matches 0.016, yet 0.000 does not match 0.016.
        /// </summary>
        public static bool sameCurrency(double x, double y)
        {
            return compareCurrency(x, y) == 0;
        }

        /// <summary>
        /// An epsilon of zero switches to a relative test scaled by the smaller magnitude. For
        /// example, 1000 against 1000.0000000005 gives an epsilon of 1e-9 and a difference of
        /// 5e-10, so the values match. If either value is 0, the derived epsilon is 0 and only
        /// exact equality passes.
        /// </summary>
        public static bool sameValue(this double l, double r, double epsilon)
        {
            if (epsilon == 0.0)
                epsilon = Math.Min(
                    Math.Abs(l),
                    Math.Abs(r)
                ) * doubleResolution;

            // The bound is inclusive, so a difference exactly equal to epsilon still counts as the
            // same value.
            return Math.Abs(l - r) <= epsilon;
        }

        /// <summary>
        /// Orders two doubles with the same tolerance rule as sameValue, returning 0 inside the
        /// band and -1 or 1 outside it. A NaN on the left fails both tests and falls through to 1.
        /// </summary>
        public static int compareValue(this double l, double r, double epsilon)
        {
            if (sameValue(l, r, epsilon))
                return 0;
            if (l < r)
                return -1;
            return 1;
        }

        /// <summary>
        /// Uses as much of equity as is available to pay down liability. The same amount is taken
        /// off both ref arguments, and that amount is returned. For example, equity 500 and
        /// liability 300 return 300 and leave equity at 200 and liability at 0. Equity 100 against
        /// liability 300 returns 100 and leaves 0 and 200.
        /// </summary>
        public static double cover(ref double equity, ref double liability)
        {
            double amount = 0;
            // Both sides must exceed the 0.009 currency tolerance, so balances of less than about
            // a cent, zero or negative values leave both arguments untouched and the method
            // returns 0.
            if (compareCurrency(liability, 0) > 0 && compareCurrency(equity, 0) > 0)
            {
                // Given the guard above, liability is already positive, so the amount is simply
                // the smaller of the two balances.
                amount = Math.Min(equity, Math.Max(0, liability));
                equity -= amount;
                liability -= amount;
            }

            return amount;
        }

        /// <summary>
        /// When sumTotal differs from total by more than the currency tolerance, the whole
        /// difference is pushed into the first nonzero entry of taxParts. That entry is changed in
        /// place in the caller's array, and sumTotal is then recomputed from the parts. Within
        /// tolerance, nothing changes.
        /// </summary>
        public static void fixTaxDiscrepancy(ref double sumTotal, double total, double[] taxParts)
        {
            if (compareCurrency(sumTotal, total) != 0)
            {
                int i, index = -1;
                // Only the first nonzero part is picked, so when several parts are nonzero the
                // whole correction lands on the lowest index.
                for (i = 0; i < taxParts.Length; i++)
                    if (taxParts[i] != 0)
                    {
                        index = i;
                        break;
                    }

                // Should not happen.
                if (index == -1)
                {
                    // An empty array, or one with every part zero, has nowhere to absorb the
                    // difference, so only sumTotal is forced to total and taxParts is left as it
                    // was.
                    sumTotal = total;
                    return;
                }

                // The copy, with the chosen slot zeroed, gives the sum of all the other parts
                // without touching taxParts before the assignment. For example, parts {0, 30.004,
                // 20} with total 50.02 give index 1 and other parts summing to 20, so part 1
                // becomes 30.02 and sumTotal becomes 50.02.
                double[] orig = new double[taxParts.Length];
                taxParts.CopyTo(orig, 0);

                orig[index] = 0;
                taxParts[index] = total - orig.Sum();
                // The rounding is to 2 places with midpoints away from zero, so sumTotal ends up
                // as a cent value even if the adjusted part carries more digits.
                sumTotal = Math.Round(taxParts.Sum(), 2, MidpointRounding.AwayFromZero);
            }
        }

        /// <summary>
        /// Rounds value up to a multiple of round, then raises it to min if it falls below. For
        /// example, 12.26 with a step of 0.25 gives 12.25 first. That is short by 0.01, beyond the
        /// tolerance, so it becomes 12.50. A value of 12.255 stays at 12.25, since it is short by
        /// only 0.005. A value of 0 returns 0 even when min is larger.
        /// </summary>
        public static double roundCurrencyToNearest(this double value, double round, double? min = null)
        {
            if (value == 0) return 0;
            // A step of zero would divide by zero, so the value comes back unrounded, and min is
            // not applied on this path either.
            if (round == 0) return value;

            // Math.Round with digits 0 uses banker's rounding, so 12.375 / 0.25 = 49.5 rounds to
            // 49. The upward correction below then lifts the result to 12.50 anyway.
            double result = Math.Round(value / round, 0);
            result *= round;
            // This step turns nearest rounding into rounding up: a result that is short of value
            // by more than the tolerance moves one whole step higher.
            if (compareCurrency(result, value) < 0)
                result += round;
            if (min != null && result < min)
                result = (double)min;

            return result;
        }

        /* Format string helpers. */
        public static string topercent(this double d) { return d.ToString("0.00##") + "%"; }
        public static string torate(this double d, ScanContext sctx, bool useAPRFormat = false)
        {
            // Because && binds tighter than ||, useAPRFormat alone selects the percent form.
            // Otherwise that form needs a calcType that is both non-default and not F. For
            // example, 3.9 becomes "3.90%" here and "3.90" on the plain path. Both paths format
            // with the current culture.
            if (sctx.calcType != default(DalvoroConstants.CalcTypeEnum) && sctx.calcType != DalvoroConstants.CalcTypeEnum.F || useAPRFormat)
                return d.ToString("0.00###") + "%";
            return d.ToString("0.00#####");
        }
        public static double toratedouble(this double d, ScanContext sctx)
        {
            // Unlike torate, any non-default calcType, F included, rounds to 2 places, and this
            // uses banker's rounding. Only the default calcType keeps 7 places.
            if (sctx.calcType != default(DalvoroConstants.CalcTypeEnum))
                return Math.Round(d, 2);
            return Math.Round(d, 7); // actual precision as of 5/16/2013 is around the 10th position
        }
        /// <summary>
        /// Uses the standard "c" currency specifier, with UIGroup.currencyFormat as the format
        /// provider, so symbol, separators and decimals come from that provider.
        /// </summary>
        public static string tocurrency(this double d) { return d.ToString("c", UIGroup.currencyFormat); }

        /// <summary>
        /// Any value below 1.0, including negatives, is shown in cents. For example, 0.35 is shown
        /// as "35¢"; the cents are rounded to 10 places so floating-point noise is not shown.
        /// </summary>
        public static string tocentordollar(this double d)
        {
            // The test is strict, so exactly 1.0 takes the currency branch. A value such as -2 is
            // shown as "-200¢" rather than as a negative dollar amount.
            if (d < 1.0)
                return string.Format("{0}¢", Math.Round(d * 100.0, 10));
            else
                return tocurrency(d);
        }

        /// <summary>
        /// Gives display text for three members only. Every other value, including the enum's
        /// default, returns null, which callers must allow for.
        /// </summary>
        public static string description(this DalvoroConstants.AddDeductionEnum d)
        {
            switch (d)
            {
                case DalvoroConstants.AddDeductionEnum.commerisalUse:
                    return "Commercial Use";
                case DalvoroConstants.AddDeductionEnum.manualTransmission:
                    return "Manual Transmission";
                case DalvoroConstants.AddDeductionEnum.noAirConditioner:
                    return "Without Air Conditioning";
            }

            return null;
        }

        /* Unit conversions. */
        public static double toKg(double weightlbs)
        {
            return (weightlbs) / 2.20462;   // pounds in a kilogram
        }
        /// <summary>
        /// The inverse of toKg using the same 2.20462 factor, so a round trip returns the input up
        /// to floating-point error. For example, 100 kg gives 220.462 lbs.
        /// </summary>
        public static double toLbs(double weightKg)
        {
            return (weightKg) * 2.20462;   // pounds in a kilogram
        }
        /// <summary>
        /// The L/100km and mpg relation is reciprocal, so one constant serves both directions. For
        /// example, 30 mpg gives about 7.84 L/100km.
        /// </summary>
        public static double toLper100km(double mpg)
        {
            // Zero returns 0 instead of dividing. Dividing a double by zero would yield infinity
            // rather than throw an exception.
            if (mpg != 0)
                return 235.214583 / mpg;       // L/100km in a mpg
            return 0;
        }
        /// <summary>
        /// Same reciprocal formula as toLper100km. For example, 7.84 L/100km gives about 30 mpg,
        /// and an input of 0 returns 0.
        /// </summary>
        public static double toMPG(double Lper100km)
        {
            if (Lper100km != 0)
                return 235.214583 / Lper100km;       // L/100km in a mpg
            return 0;
        }
        /// <summary>
        /// For example, 10 cm gives about 3.937 inches, and inchToCm maps that back to 10.
        /// </summary>
        public static double cmToInch(double cm)
        {
            return cm / 2.54;       // inch in a cm
        }
        public static double inchToCm(double inch)
        {
            return inch * 2.54;     // cm in a inch
        }

        /* Utility methots for DalvoroRequestVehicle.usedValue. */
        public static Func<UsedVehicleValueTypeEnum, Dictionary<int, double>, double> uvdirect = (vtype, usedValue) =>
        {
            // Looks up the integer value of vtype as the key. A null dictionary makes the
            // conditional call yield null, which is not equal to true, so the method returns 0. A
            // missing key also returns 0. The value type Unknown is looked up like any other key.
            double val = 0;
            if (usedValue?.TryGetValue((int)vtype, out val) == true)
                return val;
            return 0;
        };

        public static Func<DalvoroConstants.bookEnum, DalvoroConstants.wholesaleretailTypeEnum, DalvoroConstants.vehicleConditionEnum
            , Dictionary<int, double>, double> uv = (book, market, condition, usedValue) =>
        {
            // Unknown stays selected when book, market or condition matches none of the cases
            // below.
            UsedVehicleValueTypeEnum vtype = UsedVehicleValueTypeEnum.Unknown;

            // Only BBK has a distinct value type for every market and condition pair. The other
            // books collapse some or all of the conditions.
            switch (book)
            {
                case DalvoroConstants.bookEnum.BBK:
                    switch (market)
                    {
                        case DalvoroConstants.wholesaleretailTypeEnum.Wholesale:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.BBKWholesaleAverage;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.BBKWholesaleClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.BBKWholesaleXClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.BBKWholesaleRough;
                                    break;
                            }
                            break;

                        case DalvoroConstants.wholesaleretailTypeEnum.Retail:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.BBKRetailAverage;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.BBKRetailClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.BBKRetailXClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.BBKRetailRough;
                                    break;
                            }
                            break;
                    }
                    break;

                case DalvoroConstants.bookEnum.NADA:
                    switch (market)
                    {
                        case DalvoroConstants.wholesaleretailTypeEnum.Wholesale:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.NADATradeInAverage;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.NADATradeInClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    // NADA wholesale has no separate extra-clean type, so
                                    // ExtraClean reads the Clean trade-in value.
                                    vtype = UsedVehicleValueTypeEnum.NADATradeInClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.NADATradeInRough;
                                    break;
                            }
                            break;

                        case DalvoroConstants.wholesaleretailTypeEnum.Retail:
                            // For NADA retail, all four conditions read the same NADARetail value,
                            // so condition does not affect the result.
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.NADARetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.NADARetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.NADARetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.NADARetail;
                                    break;
                            }
                            break;
                    }
                    break;

                // KBB reads one wholesale and one retail value regardless of condition.
                case DalvoroConstants.bookEnum.KBB:
                    switch (market)
                    {
                        case DalvoroConstants.wholesaleretailTypeEnum.Wholesale:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.KBBWholesale;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.KBBWholesale;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.KBBWholesale;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.KBBWholesale;
                                    break;
                            }
                            break;

                        case DalvoroConstants.wholesaleretailTypeEnum.Retail:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.KBBRetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.KBBRetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.KBBRetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.KBBRetail;
                                    break;
                            }
                            break;
                    }
                    break;
            }

            // The total is the base value, plus the add-ons from uvadds, plus the mileage
            // adjustment from uvmileage for the same inputs, with each missing entry counted as 0.
            // For example, BBK Retail Clean with 15000 base, 750 adds and -400 mileage returns
            // 15350. uvadds and uvmileage are read when the lambda runs, not when the field is
            // initialized.
            return DalvoroPrimitive.uvdirect(vtype, usedValue) + uvadds(book, market, condition, usedValue) + uvmileage(book, market, condition, usedValue);
        };

        /// <summary>
        /// Uses the same book, market and condition mapping as the first lookup in uv, but returns
        /// only that base entry, without the add-on or mileage amounts.
        /// </summary>
        public static Func<DalvoroConstants.bookEnum, DalvoroConstants.wholesaleretailTypeEnum, DalvoroConstants.vehicleConditionEnum
            , Dictionary<int, double>, double> uvbase = (book, market, condition, usedValue) =>
        {
            UsedVehicleValueTypeEnum vtype = UsedVehicleValueTypeEnum.Unknown;

            switch (book)
            {
                case DalvoroConstants.bookEnum.BBK:
                    switch (market)
                    {
                        case DalvoroConstants.wholesaleretailTypeEnum.Wholesale:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.BBKWholesaleAverage;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.BBKWholesaleClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.BBKWholesaleXClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.BBKWholesaleRough;
                                    break;
                            }
                            break;

                        case DalvoroConstants.wholesaleretailTypeEnum.Retail:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.BBKRetailAverage;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.BBKRetailClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.BBKRetailXClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.BBKRetailRough;
                                    break;
                            }
                            break;
                    }
                    break;

                case DalvoroConstants.bookEnum.NADA:
                    switch (market)
                    {
                        case DalvoroConstants.wholesaleretailTypeEnum.Wholesale:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.NADATradeInAverage;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.NADATradeInClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.NADATradeInClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.NADATradeInRough;
                                    break;
                            }
                            break;

                        case DalvoroConstants.wholesaleretailTypeEnum.Retail:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.NADARetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.NADARetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.NADARetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.NADARetail;
                                    break;
                            }
                            break;
                    }
                    break;

                case DalvoroConstants.bookEnum.KBB:
                    switch (market)
                    {
                        case DalvoroConstants.wholesaleretailTypeEnum.Wholesale:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.KBBWholesale;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.KBBWholesale;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.KBBWholesale;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.KBBWholesale;
                                    break;
                            }
                            break;

                        case DalvoroConstants.wholesaleretailTypeEnum.Retail:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.KBBRetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.KBBRetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.KBBRetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.KBBRetail;
                                    break;
                            }
                            break;
                    }
                    break;
            }

            // Returns 0 when the dictionary is null, the key is absent, or no case matched and
            // Unknown has no entry.
            return DalvoroPrimitive.uvdirect(vtype, usedValue);
        };

        /// <summary>
        /// Returns only the mileage adjustment that uv adds to the base value.
        /// </summary>
        public static Func<DalvoroConstants.bookEnum, DalvoroConstants.wholesaleretailTypeEnum, DalvoroConstants.vehicleConditionEnum
            , Dictionary<int, double>, double> uvmileage = (book, market, condition, usedValue) =>
        {
            UsedVehicleValueTypeEnum vtype = UsedVehicleValueTypeEnum.Unknown;

            switch (book)
            {
                case DalvoroConstants.bookEnum.BBK:
                    switch (market)
                    {
                        case DalvoroConstants.wholesaleretailTypeEnum.Wholesale:
                            // BBK wholesale and retail map to the same adjustment type for each
                            // condition, so market changes nothing here. An unmatched market still
                            // leaves Unknown.
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.BBKMileageAdjustmentAverage;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.BBKMileageAdjustmentClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.BBKMileageAdjustmentXClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.BBKMileageAdjustmentRough;
                                    break;
                            }
                            break;

                        case DalvoroConstants.wholesaleretailTypeEnum.Retail:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.BBKMileageAdjustmentAverage;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.BBKMileageAdjustmentClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.BBKMileageAdjustmentXClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.BBKMileageAdjustmentRough;
                                    break;
                            }
                            break;
                    }
                    break;

                case DalvoroConstants.bookEnum.NADA:
                    // NADA and KBB each have a single mileage adjustment, so neither market nor
                    // condition is checked. That means even a market outside Wholesale and Retail
                    // still finds a value here.
                    vtype = UsedVehicleValueTypeEnum.NADAMileageAdjustment;
                    break;

                case DalvoroConstants.bookEnum.KBB:
                    vtype = UsedVehicleValueTypeEnum.KBBMileageAdjustment;
                    break;
            }

            return DalvoroPrimitive.uvdirect(vtype, usedValue);
        };

        public static Func<DalvoroConstants.bookEnum, DalvoroConstants.wholesaleretailTypeEnum, DalvoroConstants.vehicleConditionEnum
            , Dictionary<int, double>, double> uvadds = (book, market, condition, usedValue) =>
        {
            UsedVehicleValueTypeEnum vtype = UsedVehicleValueTypeEnum.Unknown;

            switch (book)
            {
                case DalvoroConstants.bookEnum.BBK:
                    switch (market)
                    {
                        case DalvoroConstants.wholesaleretailTypeEnum.Wholesale:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.BBKAddsWholesaleAverage;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.BBKAddsWholesaleClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.BBKAddsWholesaleXClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.BBKAddsWholesaleRough;
                                    break;
                            }
                            break;

                        case DalvoroConstants.wholesaleretailTypeEnum.Retail:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.BBKAddsRetailAverage;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.BBKAddsRetailClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.BBKAddsRetailXClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.BBKAddsRetailRough;
                                    break;
                            }
                            break;
                    }
                    break;

                case DalvoroConstants.bookEnum.NADA:
                    switch (market)
                    {
                        case DalvoroConstants.wholesaleretailTypeEnum.Wholesale:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.NADAAddsTradeInAverage;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.NADAAddsTradeInClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    // As in the base lookup, NADA wholesale ExtraClean reads the
                                    // Clean add-on value.
                                    vtype = UsedVehicleValueTypeEnum.NADAAddsTradeInClean;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.NADAAddsTradeInRough;
                                    break;
                            }
                            break;

                        case DalvoroConstants.wholesaleretailTypeEnum.Retail:
                            // NADA retail add-ons use one type for every condition.
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.NADAAddsRetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.NADAAddsRetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.NADAAddsRetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.NADAAddsRetail;
                                    break;
                            }
                            break;
                    }
                    break;

                // KBB add-ons depend only on market, with one wholesale type and one retail type.
                case DalvoroConstants.bookEnum.KBB:
                    switch (market)
                    {
                        case DalvoroConstants.wholesaleretailTypeEnum.Wholesale:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.KBBAddsWholesale;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.KBBAddsWholesale;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.KBBAddsWholesale;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.KBBAddsWholesale;
                                    break;
                            }
                            break;

                        case DalvoroConstants.wholesaleretailTypeEnum.Retail:
                            switch (condition)
                            {
                                case DalvoroConstants.vehicleConditionEnum.Average:
                                    vtype = UsedVehicleValueTypeEnum.KBBAddsRetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Clean:
                                    vtype = UsedVehicleValueTypeEnum.KBBAddsRetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.ExtraClean:
                                    vtype = UsedVehicleValueTypeEnum.KBBAddsRetail;
                                    break;

                                case DalvoroConstants.vehicleConditionEnum.Rough:
                                    vtype = UsedVehicleValueTypeEnum.KBBAddsRetail;
                                    break;
                            }
                            break;
                    }
                    break;
            }

            return DalvoroPrimitive.uvdirect(vtype, usedValue);
        };
    }
}
