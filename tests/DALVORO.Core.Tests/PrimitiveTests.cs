/*
 * Checks DalvoroPrimitive helpers and extension methods. The helpers cover comparisons with
 * tolerance, moving money between balances, tax rounding fixes, rounding up, formatting, unit
 * conversions, and used-vehicle values chosen by book, market and condition. The extension methods
 * map markets and labels. The constructor fixes the culture so that formatted strings do not
 * depend on the machine.
 */
using System.Collections.Generic;
using System.Globalization;
using DALVORO.Core;
using Xunit;
using C = DALVORO.Core.DalvoroConstants;

namespace DALVORO.Core.Tests
{
    public class PrimitiveTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so the culture is set before every test.
        /// </summary>
        public PrimitiveTests() { CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; }

        [Fact]
        public void CurrencyAndValueComparisonsUseTheirTolerances()
        {
            // A gap of 0.009 counts as equal and a gap of 0.02 does not, so the currency tolerance
            // lies between the two.
            Assert.Equal(0, DalvoroPrimitive.compareCurrency(1.0, 1.009));
            Assert.Equal(-1, DalvoroPrimitive.compareCurrency(1.0, 1.02));
            Assert.Equal(1, DalvoroPrimitive.compareCurrency(1.02, 1.0));
            Assert.True(DalvoroPrimitive.sameCurrency(5.0, 4.995));
            // With tolerance 0, a gap of 1e-7 on 1e6 still counts as equal, while a gap of 1e-9 on
            // 1.0 does not.
            Assert.Equal(0, 1e6.compareValue(1e6 + 1e-7, 0));
            Assert.Equal(-1, 1.0.compareValue(1.0 + 1e-9, 0));
            Assert.Equal(0, 1.0.compareValue(1.05, 0.1));
            Assert.Equal(1, 2.0.compareValue(1.0, 0.1));
        }

        [Fact]
        public void CoverPaysLiabilityFromEquityAboveTheCentTolerance()
        {
            double equity = 500, liability = 300;
            // 300 of the 500 equity pays the whole liability, leaving 200 and 0.
            Assert.Equal(300, DalvoroPrimitive.cover(ref equity, ref liability));
            Assert.Equal(200, equity);
            Assert.Equal(0, liability);

            double small = 0.005, debt = 100;
            // Equity of 0.005 is under a cent, so nothing moves.
            Assert.Equal(0, DalvoroPrimitive.cover(ref small, ref debt));
            Assert.Equal(0.005, small);
            Assert.Equal(100, debt);
        }

        [Fact]
        public void FixTaxDiscrepancyPushesTheDifferenceIntoTheFirstNonzeroPart()
        {
            var parts = new[] { 0, 10.004, 5.003 };
            double sum = 15.0;
            // The parts sum to 10.004 + 5.003 = 15.007, and 15.01 - 15.007 = 0.003 goes into the
            // first nonzero part, making 10.007. The sum is then set to the target.
            DalvoroPrimitive.fixTaxDiscrepancy(ref sum, 15.01, parts);
            Assert.Equal(0, parts[0]);
            Assert.Equal(10.007, parts[1], 9);
            Assert.Equal(15.01, sum);

            var zeros = new double[] { 0, 0 };
            double zeroSum = 0;
            // With every part at zero, the sum still takes the target of 3.
            DalvoroPrimitive.fixTaxDiscrepancy(ref zeroSum, 3, zeros);
            Assert.Equal(3, zeroSum);
        }

        [Fact]
        public void RoundCurrencyToNearestRoundsUpThenAppliesTheMinimum()
        {
            // 12.30 rounds up to the next 0.25, giving 12.5, and 420 rounds up to the next 50,
            // giving 450.
            Assert.Equal(12.5, 12.30.roundCurrencyToNearest(0.25));
            Assert.Equal(450, 420.0.roundCurrencyToNearest(50));
            // The minimum of 20 lifts 12.5 to 20, but 0 stays 0, and a step of 0 leaves the value
            // as it is.
            Assert.Equal(20, 12.30.roundCurrencyToNearest(0.25, 20));
            Assert.Equal(0, 0.0.roundCurrencyToNearest(0.25, 20));
            Assert.Equal(12.34, 12.34.roundCurrencyToNearest(0));
        }

        [Fact]
        public void FormatsCurrencyPercentAndRates()
        {
            // The minus sign goes before the currency symbol.
            Assert.Equal("-$5.50", (-5.5).tocurrency());
            Assert.Equal("$1,234.50", 1234.5.tocurrency());
            Assert.Equal("7.25%", 7.25.topercent());
            Assert.Equal("6.1875%", 6.1875.topercent());

            var sctx = new ScanContext();
            // The default calc type shows 7 decimals, or 5 with a percent sign.
            Assert.Equal("3.1234567", 3.12345671.torate(sctx));
            Assert.Equal("3.12346%", 3.12345671.torate(sctx, true));
            Assert.Equal(3.1234567, 3.12345671.toratedouble(sctx));
            // Calc type S always shows a percent with 5 places and gives the double with 2.
            sctx.calcType = C.CalcTypeEnum.S;
            Assert.Equal("3.12346%", 3.12345671.torate(sctx));
            Assert.Equal(3.12, 3.12345671.toratedouble(sctx));
            sctx.calcType = C.CalcTypeEnum.F;
            Assert.Equal("0.0025", 0.0025.torate(sctx));
        }

        [Fact]
        public void CentOrDollarShowsWholeCentsWithoutFloatingPointNoise()
        {
            // In double arithmetic, 0.29 × 100 is 28.999999999999996, so plain truncation would
            // show 28¢.
            Assert.Equal("7¢", 0.07.tocentordollar());
            Assert.Equal("29¢", 0.29.tocentordollar());
            Assert.Equal("35¢", 0.35.tocentordollar());
            // Amounts of a dollar or more use currency format.
            Assert.Equal("$1.50", 1.5.tocentordollar());
        }

        [Fact]
        public void UnitConversionsAreReciprocal()
        {
            // One hundred kilograms is 220.462 pounds. 30 MPG is about 7.84 L/100 km, and each
            // conversion undoes the other.
            Assert.Equal(100, DalvoroPrimitive.toKg(220.462), 9);
            Assert.Equal(220.462, DalvoroPrimitive.toLbs(100), 9);
            Assert.Equal(7.84, DalvoroPrimitive.toLper100km(30), 2);
            Assert.Equal(30, DalvoroPrimitive.toMPG(7.84048610), 4);
            // Zero input gives 0 instead of dividing by zero.
            Assert.Equal(0, DalvoroPrimitive.toLper100km(0));
            Assert.Equal(0, DalvoroPrimitive.toMPG(0));
            Assert.Equal(1, DalvoroPrimitive.cmToInch(2.54), 9);
            Assert.Equal(25.4, DalvoroPrimitive.inchToCm(10), 9);
        }

        [Fact]
        public void UsedValueAddsBaseOptionsAndMileageOfOneBookMarketAndCondition()
        {
            // Keys are the int values of the enum members.
            var values = new Dictionary<int, double>
            {
                [(int)UsedVehicleValueTypeEnum.BBKWholesaleClean] = 10000,
                [(int)UsedVehicleValueTypeEnum.BBKAddsWholesaleClean] = 400,
                [(int)UsedVehicleValueTypeEnum.BBKMileageAdjustmentClean] = -250,
                [(int)UsedVehicleValueTypeEnum.BBKRetailClean] = 12000,
                [(int)UsedVehicleValueTypeEnum.NADATradeInClean] = 9000,
                [(int)UsedVehicleValueTypeEnum.NADAAddsTradeInClean] = 300,
                [(int)UsedVehicleValueTypeEnum.NADAMileageAdjustment] = -100,
                [(int)UsedVehicleValueTypeEnum.KBBRetail] = 11000,
            };
            var wholesale = C.wholesaleretailTypeEnum.Wholesale;
            var retail = C.wholesaleretailTypeEnum.Retail;
            var clean = C.vehicleConditionEnum.Clean;

            // Base 10000 plus adds 400 plus mileage -250 gives 10150.
            Assert.Equal(10150, DalvoroPrimitive.uv(C.bookEnum.BBK, wholesale, clean, values));
            Assert.Equal(10000, DalvoroPrimitive.uvbase(C.bookEnum.BBK, wholesale, clean, values));
            Assert.Equal(400, DalvoroPrimitive.uvadds(C.bookEnum.BBK, wholesale, clean, values));
            // BBK mileage has one key per condition for both markets.
            Assert.Equal(-250, DalvoroPrimitive.uvmileage(C.bookEnum.BBK, retail, clean, values));
            // Retail clean 12000 with mileage -250 gives 11750. No retail adds key is present, so
            // adds count as 0.
            Assert.Equal(11750, DalvoroPrimitive.uv(C.bookEnum.BBK, retail, clean, values));
            // NADA has no extra-clean trade-in value and reads the clean one.
            Assert.Equal(9200, DalvoroPrimitive.uv(C.bookEnum.NADA, wholesale, C.vehicleConditionEnum.ExtraClean, values));
            // KBB ignores condition.
            Assert.Equal(11000, DalvoroPrimitive.uvbase(C.bookEnum.KBB, retail, C.vehicleConditionEnum.Rough, values));
            // The invoice book and a null value map both give 0.
            Assert.Equal(0, DalvoroPrimitive.uv(C.bookEnum.Invoice, retail, clean, values));
            Assert.Equal(0, DalvoroPrimitive.uv(C.bookEnum.BBK, wholesale, clean, null));
        }

        [Fact]
        public void MarketsAndLabels()
        {
            Assert.Equal(C.USState.CA, C.LegacyMarketEnum.SDC.toState());
            Assert.Equal(C.USState.IN, C.LegacyMarketEnum.IND.toState());
            // Market ON is expected to map to DC.
            Assert.Equal(C.USState.DC, C.LegacyMarketEnum.ON.toState());
            Assert.Equal("OR", C.LegacyMarketEnum.ORE.toStateString());
            Assert.Equal("SD", C.LegacyMarketEnum.SOD.toStateString());

            // NADA carries the label "J.D.Power".
            Assert.Equal("J.D.Power", C.bookEnum.NADA.toString());
            Assert.Equal("KBB", C.bookEnum.KBB.toString());

            Assert.Equal("Commercial Use", C.AddDeductionEnum.commerisalUse.description());
            Assert.Equal("Without Air Conditioning", C.AddDeductionEnum.noAirConditioner.description());
            // An undefined enum value gives a null description.
            Assert.Null(((C.AddDeductionEnum)99).description());
        }
    }
}
