/*
 * Exercises Deal's reject list, its explanation lists and odometer handler registration, and its
 * readers for tax, residual, payment and trade-in values. Also covers how tax buckets depend on
 * IsLease, the SecurityDepositItem table and formulas, TradeIn totals and equity, and per-term
 * sums in QualifiedResidualizedAddUsed. Most cases set fields directly and check one derived
 * result with worked numbers.
 */
using System;
using System.Linq;
using DALVORO.Core;
using Xunit;

namespace DALVORO.Core.Tests
{
    public class DealTests
    {
        [Fact]
        public void RejectsAreKeptOnceAndComposedAfterPolicyMessages()
        {
            var deal = new Deal();
            // With no rejects and no policy flags set, composeRejects returns null rather than an
            // empty list.
            Assert.Null(deal.composeRejects(new ScanContext()));
            deal.addReject("Term too long");
            // A duplicate reject is stored only once.
            deal.addReject("Term too long");
            // insertReject puts its message ahead of the earlier rejects, as the expected order
            // shows.
            deal.insertReject("Rate unavailable");
            deal.PastWarranty = deal.PastDownpayment = true;
            // Policy messages from PastDownpayment and PastWarranty come first, then the
            // generic-program notice, then the rejects.
            Assert.Equal(new[]
            {
                "Maximum Down Payment Policy or Minimum Cap-Cost Policy Has Been Exceeded",
                "Maximum Warranty Charge Has Been Exceeded",
                "This is *NOT* an actual lender program.",
                "Rate unavailable",
                "Term too long",
            }, deal.composeRejects(new ScanContext { IsGeneric = true }));
            // Adding IsOnePayOrCash drops one of the five messages.
            Assert.Equal(4, deal.composeRejects(new ScanContext { IsGeneric = true, IsOnePayOrCash = true }).Count());
        }

        [Fact]
        public void ExplanationsAreCollectedAndOdometerHandlersRegisteredOnce()
        {
            var deal = new Deal();
            deal.addDealValueExplanation(DealValueTypeEnum.transactionTaxCollected, 12);
            deal.addResidualMileageAdjustmentExplanation(55, -0.55, -150, "high miles");
            deal.addOdometerMileageAdjustmentExplanation(12000, 0.1, -1200);
            var mileage = new MileageCacheItem();
            // The handler receives the tuple, the scan context and the deal. The one registered
            // first is the one kept.
            deal.addIterationalOdometerMileageAdjustment(mileage, (t, s, d) => t.Explained.adjValue = 42);
            // Registering a second handler for the same mileage item adds no second tuple and no
            // second explanation.
            deal.addIterationalOdometerMileageAdjustment(mileage, (t, s, d) => { });
            Assert.Equal(12, deal.elDealValue.Single().Value);
            Assert.Equal("high miles", deal.elResidualMileageAdjustment.Single().Explanation);
            // One entry comes from the plain odometer explanation and one from the first
            // iterational registration.
            Assert.Equal(2, deal.elOdometerMileageAdjustment.Count);
            var tuple = deal.odometerMileages.Single();
            tuple.Handler(tuple, new ScanContext(), deal);
            // The tuple's Explained entry is the one at index 1, which the handler set to 42.
            Assert.Equal(42, deal.elOdometerMileageAdjustment[1].adjValue);
        }

        [Fact]
        public void ReadsBackTaxResidualPaymentAndTradeInValues()
        {
            var deal = new Deal
            {
                TaxInCapCost = 1000, TaxInInception = 200.005, DownpaymentTaxIncreasingCapCost = 100, DownpaymentTaxInInception = 40,
                WarrantyTaxInCap = 50, WarrantyTaxInFees = 10,
                OriginalResidual = 55, BaseResidual = 55, ResidualMileageAdjustmentPct = -0.55, Residual = 16000,
                MonthlyOrOnePayBasePayment = 390, MonthlyOrOnePayPayment = 410,
                tradeAllowance = 9000, tradeIn = new TradeIn { Total = new TradeInTuple { Allowance = 8000, ACV = 7500, payOff = 3000 } },
            };
            // Including warranty tax adds 60, the sum of WarrantyTaxInCap 50 and WarrantyTaxInFees
            // 10.
            Assert.Equal(1000.01, deal.getTaxExcludeDownpaymentTax(new ScanContext()));
            Assert.Equal(1060.01, deal.getTaxExcludeDownpaymentTax(new ScanContext { includeWarrantyTaxInSalesTax = true }));
            // With OriginalResidual 55, the expected value is 55 plus the -0.55 adjustment, which
            // is 54.45.
            Assert.Equal(54.45, deal.getResidual(), 9);
            deal.OriginalResidual = 17000;
            // Once OriginalResidual is 17000, the stored Residual of 16000 is returned unchanged.
            Assert.Equal(16000, deal.getResidual());
            Assert.Equal(410, deal.GetMonthlyPayment());
            // Passing true reads the base payment, 390, instead of the full 410.
            Assert.Equal(390, deal.GetMonthlyPayment(true));
            // The allowance comes from tradeAllowance (9000), not the trade-in total (8000), while
            // ACV and payoff come from the total.
            Assert.Equal((9000.0, 7500.0, 3000.0), (deal.getTradeInAllowance(), deal.getTradeInACV(), deal.getTradeInPayoff()));
            // A deal with no trade-in reads payoff as 0.
            Assert.Equal(0, new Deal().getTradeInPayoff());
            Assert.False(deal.isSecurityDepositWaived());
            // A suffix of "0Z" marks the deposit as waived, and a deal with no deposit item is not
            // waived.
            deal.securityDeposit = new SecurityDepositItem { Suffix = "0Z" };
            Assert.True(deal.isSecurityDepositWaived());
        }

        [Fact]
        public void TaxBucketsFollowTheDealKind()
        {
            var retail = new Deal();
            // The plain getters do not create a bucket; only the getAndInit forms do.
            Assert.Null(retail.getTaxAndFeeInCap());
            Assert.Same(retail.getAndInitTaxAndFeeInCap(), retail.taxAndFee);
            // A retail deal has no inception bucket, and its cap bucket is taxAndFee.
            Assert.Null(retail.getAndInitTaxAndFeeInInception());
            Assert.Null(retail.getTaxAndFeeInInception());

            var lease = new Deal { IsLease = true };
            Assert.Null(lease.getTaxAndFeeInInception());
            // For a lease, the cap bucket is taxAndFeeInCap and the inception bucket is taxAndFee,
            // so the two are distinct.
            Assert.Same(lease.getAndInitTaxAndFeeInCap(), lease.taxAndFeeInCap);
            Assert.Same(lease.getAndInitTaxAndFeeInInception(), lease.taxAndFee);
            Assert.NotSame(lease.getTaxAndFeeInCap(), lease.getTaxAndFeeInInception());
        }

        /// <summary>
        /// Builds a deal with a deposit payment of 420 and a price of 25000, plus a deposit table
        /// where each cap maps to cap / 100 (for example, 20000 maps to 200).
        /// </summary>
        static Deal DepositDeal(double round, double minimum, params double[] caps)
        {
            var item = new SecurityDepositItem { Round = round, Minimum = minimum };
            foreach (var cap in caps) item.Add(cap, cap / 100);
            return new Deal { paymentForSecurityDeposit = 420, securityDeposit = item, Price = 25000 };
        }

        [Fact]
        public void SecurityDepositTableAndFormulas()
        {
            var sd = new SecurityDepositItem { Suffix = "SD3" };
            sd.Add(0, 100);
            sd.Add(20000, 200);
            sd.Add(20000, 999);
            sd.Add(40000, 300);
            // Below the first key, find gives 0. An exact key gives its own value, and 25000 falls
            // back to the 20000 row. The duplicate 20000 key keeps its first value, 200, not 999.
            Assert.Equal((0.0, 100.0, 200.0, 300.0), (sd.find(-1), sd.find(0), sd.find(25000), sd.find(40000)));
            Assert.Equal('3', sd.lastSuffixChar());
            // With no suffix, lastSuffixChar gives null.
            Assert.Null(new SecurityDepositItem().lastSuffixChar());

            var sctx = new ScanContext();
            Assert.Equal(450, SecurityDepositItem.A(sctx, DepositDeal(50, 0)));
            Assert.Equal(420, SecurityDepositItem.A(sctx, DepositDeal(0, 500)));
            Assert.Equal(200, SecurityDepositItem.B(sctx, DepositDeal(50, 0, 0, 20000, 40000)));
            Assert.Equal(400, SecurityDepositItem.C(sctx, DepositDeal(50, 400)));
            Assert.Equal(450, SecurityDepositItem.C(sctx, DepositDeal(50, 1000)));
            Assert.Equal(501, SecurityDepositItem.D(sctx, DepositDeal(0, 0, 100)));
            Assert.Equal(0, SecurityDepositItem.D(sctx, DepositDeal(0, 0)));
            Assert.Equal(0, SecurityDepositItem.A(sctx, null));

            // The base comes from the deposit item when the deal sets no payment for it.
            var onePay = new ScanContext { IsOnePayOrCash = true };
            // Over a 36-month term, a one-pay context divides by the term: 3240 / 36 = 90 and 3600
            // / 36 = 100. Otherwise the full amounts are returned.
            var deal = new Deal { Term = 36, Payment = 3600, BasePayment = 3240, securityDeposit = new SecurityDepositItem { Round = 25, getBase = SecurityDepositItem.baseAsBasePayment } };
            Assert.Equal(90, SecurityDepositItem.baseAsBasePayment(onePay, deal));
            Assert.Equal(100, SecurityDepositItem.baseAsPayment(onePay, deal));
            Assert.Equal(3240, SecurityDepositItem.baseAsBasePayment(sctx, deal));
            Assert.Equal(3600, SecurityDepositItem.baseAsPayment(sctx, deal));
            Assert.Equal(3250, SecurityDepositItem.A(sctx, deal));
            deal.IsUpfrontSalesTax = true;
            Assert.Equal(3600, SecurityDepositItem.A(sctx, deal));
        }

        [Fact]
        public void SecurityDepositRoundsUpThenMultipliesThenAppliesTheMinimum()
        {
            var sctx = new ScanContext();
            Assert.Equal(450, SecurityDepositItem.A(sctx, DepositDeal(50, 410)));
            Assert.Equal(900, SecurityDepositItem.E(sctx, DepositDeal(50, 410, 100, 200)));
            Assert.Equal(0, SecurityDepositItem.E(sctx, DepositDeal(50, 0)));
            Assert.Equal(500, SecurityDepositItem.A(sctx, DepositDeal(50, 500)));
        }

        [Fact]
        public void TradeInTotalsAndEquity()
        {
            var trade = new TradeIn
            {
                Purchase = new TradeInTuple { ACV = 6000, Allowance = 7000, payOff = 4000, bookValue = 6500, DesiredCashBack = 500, isLeased = true },
                Lease = new TradeInTuple { ACV = 4000, Allowance = 3000, payOff = 3000, DesiredCashBack = 4500 },
            };
            // Before calcTotal there is no total, so equity reads 0.
            Assert.Equal(0, trade.getTradeEquity());
            trade.calcTotal();
            // Each amount is the sum of the purchase and lease parts (for example, ACV 6000 + 4000
            // = 10000). isLeased comes out false even though the purchase part sets it.
            Assert.Equal((10000.0, 10000.0, 7000.0, 6500.0, 5000.0, false), (trade.Total.ACV, trade.Total.Allowance, trade.Total.payOff, trade.Total.bookValue, trade.Total.DesiredCashBack, trade.Total.isLeased));
            Assert.Equal(0, trade.getTradeEquity());
            // Allowance 10000 less payoff 7000 leaves 3000, so the wish for 5000 cash back is cut
            // to 3000 and no equity remains.
            Assert.Equal(3000, trade.Total.DesiredCashBack);
            Assert.Equal(0, trade.getTradeOverAllowance());

            var partial = new TradeIn { Purchase = new TradeInTuple { ACV = 8000, Allowance = 7000.004, payOff = 2000, DesiredCashBack = 1000 } };
            partial.calcTotal();
            // 7000.004 - 2000 - 1000 gives the expected 4000.
            Assert.Equal(4000, partial.getTradeEquity());
            // About 1000, which is the gap between ACV 8000 and the allowance of 7000.004.
            Assert.Equal(1000, partial.getTradeOverAllowance(), 2);

            var negative = new TradeIn { Total = new TradeInTuple { Allowance = 5000, payOff = 6000, DesiredCashBack = 300 } };
            Assert.Equal(-1000, negative.getTradeEquity());
            // With a negative equity of -1000, the cash back wish is cut to 0.
            Assert.Equal(0, negative.Total.DesiredCashBack);
        }

        [Fact]
        public void ResidualizedAddsSumAndExplainPerTerm()
        {
            var adds = new QualifiedResidualizedAddUsed();
            Assert.Equal(0, adds.getTotalCrvMRM());
            Assert.Equal(0, adds.getTotalResidualAdjustment(1));
            // With no adds, the per-term list is null rather than empty.
            Assert.Null(adds.getResidualizedItems(1));
            var wheels = new DalvoroVehicleAdd { Name = "Wheels" };
            adds.Add(wheels, "Wheels", 150, new[] { 0, 0.5, 0 });
            adds.Add(new DalvoroVehicleAdd(), "Mats", 0, new[] { 0, 0.25, 0 });
            adds.Add(new DalvoroVehicleAdd(), "Roof", 75, null);
            adds.Add(new DalvoroVehicleAdd(), "Nothing", 0, new double[3]);
            // CRV/MRM sums across all adds: 150 + 0 + 75 + 0 = 225.
            Assert.Equal(225, adds.getTotalCrvMRM());
            // At term index 1, 0.5 + 0.25 = 0.75, and Roof's null array counts as 0.
            Assert.Equal(0.75, adds.getTotalResidualAdjustment(1));
            // Only "Nothing", with zero residual and zero CRV/MRM, is left out. Roof stays for its
            // 75.
            Assert.Equal(new[] { ("Wheels", 0.5, 150.0), ("Mats", 0.25, 0.0), ("Roof", 0.0, 75.0) },
                adds.getResidualizedItems(1).Select(f => (f.Description, f.adjResidual, f.adjCRVMRM)));
            // Wheels still leads at term index 2 through its CRV/MRM, and it holds the same add
            // object that was passed in.
            Assert.Same(wheels, adds.getResidualizedItems(2).First().Add);
            // The per-term arrays have three slots, so index 3 is out of range.
            Assert.Throws<IndexOutOfRangeException>(() => adds.getTotalResidualAdjustment(3));
        }
    }
}
