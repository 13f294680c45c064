/*
 * Checks TaxAndFee, a keyed table of tax and fee items that keeps running totals, along with the
 * helpers around it. Those helpers are item text, per-fee tax on custom fees, municipality tax
 * splits and CustomFeeTaxTracker. In Add, the first flag marks an item that counts toward
 * totalAmountFinancedBased and the third an advanced one, followed by rate, amount taxed, tax,
 * total and an optional name that becomes the item's Type. DealTaxes builds a six-item table whose
 * totals most tests read back. Adding, replacing, removing and clearing items must keep every
 * running total in step, and several tests trace this with numbers.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DALVORO.Core;
using Xunit;
using T = DALVORO.Core.TaxAndFeeTypeEnum;

namespace DALVORO.Core.Tests
{
    public class TaxAndFeeTests
    {
        /// <summary>
        /// The invariant culture keeps percentages such as "7.25%" formatted with a dot.
        /// </summary>
        public TaxAndFeeTests() { CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; }

        /// <summary>
        /// Totals add up to 70 + 10 + 20 + 100 + 50 + 200 = 450. Only the city tax (10) counts
        /// toward totalAmountFinancedBased, and the city tax and Doc fee are advanced (10 + 100 =
        /// 110).
        /// </summary>
        static TaxAndFee DealTaxes()
        {
            var t = new TaxAndFee();
            t.Add(false, T.salesTax, false, 0.07, 1000, 70, 70);
            t.Add(true, T.cityTax, true, 0.01, 1000, 10, 10, "City A");
            t.Add(false, T.countyTax, false, 0.02, 1000, 20, 20);
            t.Add(false, T.processingFee, true, 0, 0, 0, 100, "Doc");
            t.Add(false, T.customFee, false, 0, 0, 0, 50, "Etch");
            t.Add(false, T.registrationFee, false, 0, 0, 0, 200);
            return t;
        }

        [Fact]
        public void KeepsItemsRunningTotalsAndReadBacks()
        {
            var t = DealTaxes();
            Assert.Equal(450, t.Total);
            // Tax covers the three tax items, 70 + 10 + 20 = 100, each taxing 1000 for 3000 taxed.
            // Not advanced is 450 − 110 = 340.
            Assert.Equal(100, t.totalTax);
            Assert.Equal(3000, t.totalAmountTaxed);
            Assert.Equal(110, t.totalAdvanced);
            Assert.Equal(340, t.totalNotAdvanced);
            Assert.Equal(10, t.totalAmountFinancedBased);
            Assert.Equal(0.07, t.maxTaxRate);

            Assert.Equal(100, t.getTotalTax());
            Assert.Equal(70, t.getTotalSalesTax());
            Assert.Equal(0.07, t.getSumSalesTaxRate());
            Assert.Equal(0.07, t.getMaxSalesTaxRate());
            Assert.Equal(200, t.getTotal(T.registrationFee));
            Assert.Equal("City A", t.getItem(T.cityTax).Type);
            // A missing type gives null from both getItem and getItems, not an empty list.
            Assert.Null(t.getItem(T.stateTax));
            Assert.Null(t.getItems(T.stateTax));
            Assert.Single(t.getItems(T.customFee));
            Assert.Equal(new[] { T.salesTax, T.cityTax, T.countyTax }, t.getTaxItems().Select(f => f.strongType));
            // Only the Doc processing fee is neither a tax, a registration fee nor a custom fee.
            Assert.Equal(new[] { "Doc" }, t.getNonTaxNonRegistrationNonCustomFeeItems().Select(f => f.Type));
            // Four items are not advanced: sales tax, county tax, the custom fee and registration.
            Assert.Equal(4, t.getNonAdvanced().Count());
            Assert.Equal(6, t.getStrongTypes().Count());

            // Adding under an existing key replaces the item and counts it once.
            t.Add(false, T.customFee, false, 0, 0, 0, 80, "Etch");
            // 450 − 50 + 80 = 480: the old Etch total is taken out before the new one is added.
            Assert.Equal(480, t.Total);
            Assert.Equal(80, t.getTotal(T.customFee));

            // Remove without a Type takes the first item of that type.
            t.Remove(T.salesTax);
            // The total drops by the sales tax, 480 − 70 = 410, and tax drops to 100 − 70 = 30.
            // The maximum rate is recomputed from what remains, so it falls to the county's 0.02.
            Assert.Equal(410, t.Total);
            Assert.Equal(30, t.totalTax);
            Assert.Equal(0.02, t.maxTaxRate);
            // Removing an unknown name leaves everything as it was.
            t.Remove(T.customFee, "missing");
            Assert.Equal(410, t.Total);
        }

        [Fact]
        public void ExplicitlyKeyedItemsHideTheDefaultItemOfTheirType()
        {
            var t = new TaxAndFee();
            t.Add(false, T.salesTax, false, 0.07, 1000, 70, 70);
            t.Add(false, T.salesTax, false, 0.05, 1000, 50, 50, "State part");
            // Once a named sales tax exists, getItemsSmart lists only it and hides the unnamed
            // one. Total still counts both: 70 + 50 = 120.
            Assert.Equal(new[] { "State part" }, t.getItemsSmart().Select(f => f.Type));
            Assert.Equal(120, t.Total);
        }

        [Fact]
        public void SalesTaxRateAndTotalFallBackToComponentsWhenSalesTaxIsZero()
        {
            var t = new TaxAndFee();
            t.Add(false, T.salesTax, false, 0.09, 0, 0, 0);
            t.Add(false, T.stateTax, false, 0.06, 1000, 60, 60);
            t.Add(false, T.cityTax, false, 0.01, 1000, 10, 10);
            t.Add(false, T.warrantyTax, false, 0.05, 100, 5, 5);
            // The sales tax item has a 0.09 rate but zero tax, so the rate and total come from
            // state and city: 0.06 + 0.01 = 0.07 and 60 + 10 = 70. Warranty tax stays out of the
            // sales figures but is included in the total tax: 70 + 5 = 75.
            Assert.Equal(0.07, t.getSumSalesTaxRate(), 9);
            Assert.Equal(70, t.getTotalSalesTax());
            Assert.Equal(75, t.getTotalTax());
        }

        [Fact]
        public void ClearEmptiesItemsAndEveryTotal()
        {
            var t = DealTaxes();
            t.Clear();
            Assert.Empty(t.Items);
            // All seven totals, including maxTaxRate, go back to zero.
            Assert.Equal(new double[7], new[] { t.Total, t.totalTax, t.totalAmountTaxed, t.totalAdvanced, t.totalNotAdvanced, t.totalAmountFinancedBased, t.maxTaxRate });
        }

        [Fact]
        public void ReplacingAnItemUsesItsStoredAmountFinancedFlag()
        {
            var t = new TaxAndFee();
            t.Add(true, T.processingFee, false, 0, 0, 0, 100, "X");
            t.Add(false, T.processingFee, false, 0, 0, 0, 50, "X");
            // The second Add replaces the first, so Total is 50. The flag stored with the first
            // item stays, so the 50 counts toward totalAmountFinancedBased, and removing the item
            // takes it back out.
            Assert.Equal(50, t.Total);
            Assert.Equal(50, t.totalAmountFinancedBased);
            t.Remove(T.processingFee, "X");
            Assert.Equal(0, t.totalAmountFinancedBased);
        }

        [Fact]
        public void CopiesATaxTable()
        {
            var src = DealTaxes();
            src.getItem(T.salesTax).municipalityTaxPartItems = new List<MunicipalityTaxPartItem> { new MunicipalityTaxPartItem { municipalityTaxPart = MunicipalityTaxPartsEnum.City, taxAmount = 10, taxRate = 0.01 } };
            // The copy owns its items and municipality parts. Changing or adding to it leaves the
            // source's 70, its 10 and its missing state tax as they were.
            var copy = src.deepCopy();
            Assert.Equal(src.Total, copy.Total);
            Assert.Equal(src.totalAmountFinancedBased, copy.totalAmountFinancedBased);
            Assert.Equal(src.getItemsSmart().Select(f => (f.Type, f.strongType, f.Total, f.isAdvanced)), copy.getItemsSmart().Select(f => (f.Type, f.strongType, f.Total, f.isAdvanced)));
            copy.getItem(T.salesTax).Tax = 1;
            copy.getItem(T.salesTax).municipalityTaxPartItems[0].taxAmount = 1;
            copy.Add(false, T.stateTax, false, 0.06, 0, 0, 60);
            Assert.Equal(70, src.getItem(T.salesTax).Tax);
            Assert.Equal(10, src.getItem(T.salesTax).municipalityTaxPartItems[0].taxAmount);
            Assert.Null(src.getItem(T.stateTax));

            // Copying a single type into null creates a new table. The true flag makes the
            // registration fee advanced (200); without the flag, the processing fee keeps its own
            // advanced flag (100).
            var registration = src.copy(null, T.registrationFee, true);
            Assert.Equal(200, registration.totalAdvanced);
            Assert.Equal(100, src.copy(new TaxAndFee(), T.processingFee).totalAdvanced);
            // A type absent from the source, or a null source, gives null even when a target is
            // passed.
            Assert.Null(src.copy(null, T.stateTax));
            Assert.Null(((TaxAndFee)null).copy(registration, T.registrationFee));

            var rate = new PSTRate { isPassenger = true, Price = 50000, Rate = 0.07, taxableByGST = true }.deepCopy();
            Assert.Equal((true, 50000.0, 0.07, true), (rate.isPassenger, rate.Price, rate.Rate, rate.taxableByGST));
        }

        [Fact]
        public void ShowsTaxAndFeeLinesAsText()
        {
            var sctx = new ScanContext();
            var item = new TaxAndFeeItem { strongType = T.salesTax, Percent = 0.0725 };
            Assert.Equal("Sales Tax", item.getDescription());
            // The percent keeps at least two decimals and more when needed (0.061875 → 6.1875%).
            // The item's Type replaces the default label, and a zero percent drops the "@" part.
            Assert.Equal("Sales Tax @ 7.25%", item.taxString(sctx, new Deal()));
            item.Percent = 0.061875;
            item.Type = "Dealer tax";
            Assert.Equal("Dealer tax @ 6.1875%", item.taxString(sctx, new Deal()));
            item.Percent = 0;
            Assert.Equal("Dealer tax", item.taxString(sctx, new Deal()));
            // An unwrapTaxItem supplied by the context replaces the text entirely.
            sctx.unwrapTaxItem = (s, d, i) => "Unwrapped";
            Assert.Equal("Unwrapped", item.taxString(sctx, new Deal()));
            // A null item gives null, and an enum value with no label gives null from tostring.
            Assert.Null(((TaxAndFeeItem)null).taxString(sctx, new Deal()));
            Assert.Equal("Acquision Fee", T.acquisitionFee.tostring());
            Assert.Null(((T)999).tostring());
        }

        [Fact]
        public void EveryTaxAndFeeTypeHasALabel()
        {
            // Each enum member must have a label, so adding a member without one fails here.
            foreach (T type in Enum.GetValues(typeof(T)))
                Assert.False(string.IsNullOrEmpty(type.tostring()), type.ToString());
            var item = new TaxAndFeeItem { strongType = T.taxAmountExemption, Percent = 0.05 };
            Assert.Equal("Tax Amount Exemption @ 5.00%", item.taxString(new ScanContext(), new Deal()));
        }

        [Fact]
        public void TaxesCustomFeesOneByOne()
        {
            var fees = new List<CustomFee>
            {
                new CustomFee { strongType = customFeeTypeEnum.Fee, Taxable = true, Value = 10.05 },
                new CustomFee { strongType = customFeeTypeEnum.Fee, Taxable = true, taxInCap = true, Value = 10.05 },
                new CustomFee { strongType = customFeeTypeEnum.Fee, Taxable = false, Value = 500 },
                new CustomFee { strongType = customFeeTypeEnum.Insurance, Taxable = true, Value = 500 },
            };
            // Each taxable Fee is taxed and rounded on its own: 10.05 × 0.05 = 0.5025, which
            // rounds to 0.50, and twice that gives 1.00. The unrounded sum is 1.005.
            Assert.Equal(1.00, fees.calcItemizedFeeTax(customFeeTypeEnum.Fee, T.salesTax, 0.05, null, out var unrounded));
            Assert.Equal(1.005, unrounded, 9);
            // The tax is written into each taxed fee's own table; the non-taxable fee and the
            // Insurance fee get no table.
            Assert.Equal(0.5, fees[1].taxAndFee.getTotal(T.salesTax));
            Assert.Null(fees[2].taxAndFee);
            Assert.Null(fees[3].taxAndFee);

            // inCap picks fees by taxInCap; the exemption is used up fee by fee.
            Assert.Equal(0.5, fees.calcItemizedFeeTax(customFeeTypeEnum.Fee, T.stateTax, 0.05, true));
            double exempt = 12.05;
            // The 12.05 exemption covers all of the first fee's 10.05 and 2 of the second, leaving
            // 8.05 taxed. That gives 8.05 × 0.05 = 0.4025, rounded to 0.40, and the exemption is
            // used up to 0.
            Assert.Equal(0.4, fees.calcItemizedFeeTax(customFeeTypeEnum.Fee, T.cityTax, 0.05, null, ref exempt, out _));
            Assert.Equal(0, exempt);
            Assert.Equal(0, fees[0].taxAndFee.getItem(T.cityTax).amountTaxed);
            Assert.Equal(8.05, fees[1].taxAndFee.getItem(T.cityTax).amountTaxed, 9);
            // A null list gives 0.
            Assert.Equal(0, ((List<CustomFee>)null).calcItemizedFeeTax(customFeeTypeEnum.Fee, T.salesTax, 0.05, null));
        }

        [Fact]
        public void SplitsTaxesIntoMunicipalityParts()
        {
            // A sales tax of 7 on 100 splits by rate: city 0.01 gives 1, county 0.02 gives 2, and
            // the deal's state rate 0.04 gives 4.
            var sctx = new ScanContext { CityTaxRate = 0.01, CountyTaxRate = 0.02 };
            var deal = new Deal { stateTaxRate = 0.04 };
            var fee = new CustomFee { Taxable = true, taxAndFee = new TaxAndFee() };
            fee.taxAndFee.Add(false, T.salesTax, false, 0.07, 100, 7, 7);
            fee.taxAndFee.Add(false, T.stateFee, false, 0.04, 100, 4, 4);
            fee.taxAndFee.Add(false, T.cityTax, false, 0.01, 100, 1, 1);
            var untaxed = new CustomFee { Taxable = false, taxAndFee = new TaxAndFee() };
            untaxed.taxAndFee.Add(false, T.salesTax, false, 0.07, 100, 7, 7);

            new[] { fee, untaxed }.breakDownToMunicipalityTaxPortions(sctx, deal);

            var parts = fee.taxAndFee.getItem(T.salesTax).municipalityTaxPartItems;
            Assert.Equal(new[] { (MunicipalityTaxPartsEnum.City, 1.0), (MunicipalityTaxPartsEnum.County, 2.0), (MunicipalityTaxPartsEnum.State, 4.0) },
                parts.Select(p => (p.municipalityTaxPart, p.taxAmount)));
            // Taxed at the deal's state rate: all of it is state tax.
            Assert.Equal((MunicipalityTaxPartsEnum.State, 4.0), fee.taxAndFee.getItem(T.stateFee).municipalityTaxPartItems.Select(p => (p.municipalityTaxPart, p.taxAmount)).Single());
            // A city tax item is not split, and a non-taxable fee's items are left without parts.
            Assert.Null(fee.taxAndFee.getItem(T.cityTax).municipalityTaxPartItems);
            Assert.Null(untaxed.taxAndFee.getItem(T.salesTax).municipalityTaxPartItems);

            // With RTA in the split it comes off the other parts; no rates leaves items alone.
            sctx.RTATaxRate = 0.01;
            // The four parts still add up to 7: with RTA taking 1, the state part falls from 4 to
            // 3.
            fee.taxAndFee.TaxAndFeebreakDownToMunicipalityTaxPortions(sctx, deal);
            Assert.Equal(new[] { 1.0, 1.0, 2.0, 3.0 }, fee.taxAndFee.getItem(T.salesTax).municipalityTaxPartItems.Select(p => p.taxAmount));
            var noRates = new TaxAndFee();
            noRates.Add(false, T.salesTax, false, 0.07, 100, 7, 7);
            // With no municipal rates on the context and no state rate on the deal, no parts are
            // made.
            noRates.TaxAndFeebreakDownToMunicipalityTaxPortions(new ScanContext(), new Deal());
            Assert.Null(noRates.getItem(T.salesTax).municipalityTaxPartItems);
        }

        [Fact]
        public void TracksCustomFeeTotalsAndTaxes()
        {
            var fees = new[]
            {
                new CustomFee { strongType = customFeeTypeEnum.ServiceContract, inCap = true, taxInCap = false, Taxable = true, Value = 100 },
                new CustomFee { strongType = customFeeTypeEnum.ServiceContract, inCap = true, Taxable = false, Value = 40 },
                new CustomFee { strongType = customFeeTypeEnum.Insurance, inCap = false, taxInCap = true, Taxable = true, Value = 25 },
            };
            // AssignFrom rebuilds the totals from the fees, so calling it twice does not double
            // them (service contracts in cap stay at 100 + 40 = 140). The earlier tax of 9 is also
            // reset to 0.
            var tracker = new CustomFeeTaxTracker();
            tracker.setTaxInCap(customFeeTypeEnum.Fee, 9);
            tracker.AssignFrom(fees);
            tracker.AssignFrom(fees);
            Assert.Equal(140, tracker.getTotalInCap(customFeeTypeEnum.ServiceContract));
            // A taxable fee without taxInCap adds its value to the inception taxable base even
            // when the fee is in cap. The insurance fee is outside cap, yet its taxInCap puts 25
            // into the cap taxable base.
            Assert.Equal(100, tracker.getTotalTaxableBaseInInception(customFeeTypeEnum.ServiceContract));
            Assert.Equal(0, tracker.getTotalTaxableBaseInCap(customFeeTypeEnum.ServiceContract));
            Assert.Equal(25, tracker.getTotalInInception(customFeeTypeEnum.Insurance));
            Assert.Equal(25, tracker.getTotalTaxableBaseInCap(customFeeTypeEnum.Insurance));
            Assert.Equal(0, tracker.getTaxInCap(customFeeTypeEnum.Fee));

            tracker.setTaxInCap(customFeeTypeEnum.Insurance, 1.5);
            tracker.setTaxInInception(customFeeTypeEnum.ServiceContract, 7);
            tracker.setTaxRateInCap(customFeeTypeEnum.Insurance, 0.06);
            tracker.setTaxRateInInception(customFeeTypeEnum.ServiceContract, 0.07);
            var copy = new CustomFeeTaxTracker();
            // Copying from another tracker takes its values rather than a link to them, so
            // changing the source to 99 later leaves 1.5. A null source leaves the copy unchanged.
            copy.AssignFrom(tracker);
            copy.AssignFrom((CustomFeeTaxTracker)null);
            tracker.setTaxInCap(customFeeTypeEnum.Insurance, 99);
            Assert.Equal(1.5, copy.getTaxInCap(customFeeTypeEnum.Insurance));
            Assert.Equal(7, copy.getTaxInInception(customFeeTypeEnum.ServiceContract));
            Assert.Equal(0.06, copy.getTaxRateInCap(customFeeTypeEnum.Insurance));
            Assert.Equal(0.07, copy.getTaxRateInInception(customFeeTypeEnum.ServiceContract));
            Assert.Equal(140, copy.deepCopy().getTotalInCap(customFeeTypeEnum.ServiceContract));
            // An enum value outside the known fee types is not mapped to a default; reading it
            // throws.
            Assert.Throws<ArgumentOutOfRangeException>(() => copy.getTaxInCap((customFeeTypeEnum)3));
        }

        [Fact]
        public void CustomFeeCopyCarriesItsOwnTaxLines()
        {
            var fee = new CustomFee { Description = "Etch", Taxable = true, taxAndFee = new TaxAndFee() };
            fee.taxAndFee.Add(false, T.salesTax, false, 0.07, 100, 7, 7);
            // The copied fee gets its own tax table, so clearing it leaves the original's 7.
            var copy = fee.deepCopy();
            Assert.Equal(7, copy.taxAndFee.getTotal(T.salesTax));
            copy.taxAndFee.Clear();
            Assert.Equal(7, fee.taxAndFee.Total);
        }
    }
}
