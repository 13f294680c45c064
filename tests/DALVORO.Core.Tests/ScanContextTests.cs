/*
 * Checks ScanContext against fixed numbers and strings. It covers payment schedules and payment
 * counts, the payment shown per schedule, how dealer cash is split between price and profit, PVI
 * and PPI, program codes and descriptions, per-term overrides, registration fee overrides, and
 * copying registration fee data from another context. Most tests build their context through
 * Scheduled, which passes a schedule to setPaymentSchedule; that call sets the period fields the
 * first test reads back. The expected values are worked by hand, so a change in rounding or label
 * format shows up here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DALVORO.Core;
using Xunit;
using C = DALVORO.Core.DalvoroConstants;

namespace DALVORO.Core.Tests
{
    public class ScanContextTests
    {
        /// <summary>
        /// xUnit runs the constructor before each test, so forcing the invariant culture keeps
        /// formatted numbers such as "3.90" independent of the machine's locale.
        /// </summary>
        public ScanContextTests() { CultureInfo.CurrentCulture = CultureInfo.InvariantCulture; }

        /// <summary>
        /// Builds a context with the given schedule and calc type and a fixed fee of 2. That fee is
        /// why several expected payments end in 2, for example 300 becoming 302.
        /// </summary>
        static ScanContext Scheduled(DalvoroPaymentScheduleEnum type, DalvoroPaymentScheduleCalcTypeEnum calc, bool lease = false)
        {
            var sctx = new ScanContext { IsLease = lease };
            sctx.setPaymentSchedule(new DalvoroPaymentSchedule { Type = type, calcType = calc, Fee = 2 });
            return sctx;
        }

        [Fact]
        public void PaymentScheduleSetsPeriodsAndCountsPayments()
        {
            var period = Scheduled(DalvoroPaymentScheduleEnum.BiWeekly, DalvoroPaymentScheduleCalcTypeEnum.UsePeriodPayment);
            // Bi-weekly gives 14 days per period, 26 periods a year and 14 days to the first
            // payment.
            Assert.Equal((14, 26, 14), (period.daysInPeriod, period.periodsInYear, period.daysToFirstPaymentForPeriod));
            // 60 months at 26 periods a year gives 60 × 26 / 12 = 130 payments, both for the
            // calculation and for display.
            Assert.Equal(130, period.getNumberOfScheduledPaymentsForCalc(60));
            Assert.Equal(130, period.getNumberOfScheduledPayments(60));
            // With UsePeriodPayment and no lease, the given payment passes through unchanged and
            // no fee is added.
            Assert.Equal(300, period.calcScheduledPayment(new Deal(), 300));
            // 13 months weekly gives 13 × 52 / 12 = 56.33, which rounds up to 57, so a partial
            // period counts as a whole payment.
            Assert.Equal(57, Scheduled(DalvoroPaymentScheduleEnum.Weekly, DalvoroPaymentScheduleCalcTypeEnum.UsePeriodPayment).getNumberOfScheduledPaymentsForCalc(13));

            var monthly = Scheduled(DalvoroPaymentScheduleEnum.Weekly, DalvoroPaymentScheduleCalcTypeEnum.DivideMonthlyPaymentAddFee);
            // Dividing the monthly payment counts four weekly payments a month: 60 × 4 = 240.
            Assert.Equal(240, monthly.getNumberOfScheduledPayments(60));
            // The fee of 2 is added to the period payment: 300 + 2 = 302.
            Assert.Equal(302, monthly.calcScheduledPayment(new Deal(), 300));

            var lease = Scheduled(DalvoroPaymentScheduleEnum.Weekly, DalvoroPaymentScheduleCalcTypeEnum.DivideMonthlyPaymentAddFee, true);
            // For a lease, the calculation still uses the 60 monthly payments while the displayed
            // count is the weekly 240. calcScheduledPayment also returns 300 without the fee.
            Assert.Equal(60, lease.getNumberOfScheduledPaymentsForCalc(60));
            Assert.Equal(240, lease.getNumberOfScheduledPayments(60));
            Assert.Equal(300, lease.calcScheduledPayment(new Deal(), 300));

            var none = new ScanContext();
            // A null schedule falls back to monthly terms: 30 days, 12 periods, and a payment
            // count equal to the term in months.
            none.setPaymentSchedule(null);
            Assert.Equal((30, 12), (none.daysInPeriod, none.periodsInYear));
            Assert.Equal(36, none.getNumberOfScheduledPayments(36));
            Assert.Equal(300, none.calcScheduledPayment(new Deal(), 300));
        }

        [Fact]
        public void YearlyScheduleHasOnePaymentAYear()
        {
            var yearly = Scheduled(DalvoroPaymentScheduleEnum.Yearly, DalvoroPaymentScheduleCalcTypeEnum.DivideMonthlyPaymentAddFee);
            // Yearly counts one payment per 12 months, rounding up: 36 months gives 3 and 37 gives
            // 4.
            Assert.Equal(3, yearly.getNumberOfScheduledPaymentsForCalc(36));
            Assert.Equal(3, yearly.getNumberOfScheduledPayments(36));
            Assert.Equal(4, yearly.getNumberOfScheduledPayments(37));
        }

        [Fact]
        public void ScheduledPaymentIsShownPerSchedule()
        {
            var deal = new Deal { Payment = 400, OutOfPocketCash = 9000 };
            // Weekly lease dividing the monthly payment: 400 / 4 + 2 = 102.
            Assert.Equal(102, Scheduled(DalvoroPaymentScheduleEnum.Weekly, DalvoroPaymentScheduleCalcTypeEnum.DivideMonthlyPaymentAddFee, true).getScheduledPayment(deal));
            // Bi-weekly lease: 400 / 2 + 2 = 202, which is half the monthly payment rather than
            // 400 × 12 / 26.
            Assert.Equal(202, Scheduled(DalvoroPaymentScheduleEnum.BiWeekly, DalvoroPaymentScheduleCalcTypeEnum.UsePeriodPayment, true).getScheduledPayment(deal));
            // Yearly lease: 400 × 12 + 2 = 4802.
            Assert.Equal(4802, Scheduled(DalvoroPaymentScheduleEnum.Yearly, DalvoroPaymentScheduleCalcTypeEnum.UsePeriodPayment, true).getScheduledPayment(deal));
            Assert.Equal(400, Scheduled(DalvoroPaymentScheduleEnum.Weekly, DalvoroPaymentScheduleCalcTypeEnum.UsePeriodPayment).getScheduledPayment(deal));
            Assert.Equal(400, new ScanContext { IsLease = true }.getScheduledPayment(deal));
            // A one-pay or cash context shows OutOfPocketCash instead of Payment, and a null
            // context yields 0 rather than throwing.
            Assert.Equal(9000, new ScanContext { IsOnePayOrCash = true }.getScheduledPayment(deal));
            Assert.Equal(0, ((ScanContext)null).getScheduledPayment(deal));
        }

        [Fact]
        public void SplitsDealerCashAndIndexesDeals()
        {
            var deal = new Deal { DealerCash = 2000 };
            var sctx = new ScanContext();
            // Without DealerIncentiveReducesPrice, no dealer cash reduces the price; once it is
            // set, all of it does unless a portion is given.
            Assert.Equal(0, sctx.getIncentiveReducesPrice(deal));
            sctx.DealerIncentiveReducesPrice = true;
            Assert.Equal(2000, sctx.getIncentiveReducesPrice(deal));
            sctx.dealerIncentiveReducesPricePortion = new DalvoroDollarPercent { Type = C.DollarPercentEnum.Percent, Value = 0.25 };
            // A 25% portion takes 2000 × 0.25 = 500 off the price and counts the remaining 1500 as
            // profit.
            Assert.Equal(500, sctx.getIncentiveReducesPrice(deal));
            Assert.Equal(1500, sctx.getIncentiveIncreasesProfit(deal));
            sctx.dealerIncentiveReducesPricePortion = new DalvoroDollarPercent { Type = C.DollarPercentEnum.Dollar, Value = 1000 };
            // A dollar portion is capped by the deal's dealer cash: 1000 with 2000 available, 0
            // with none, and 600 with 600.
            Assert.Equal(1000, sctx.getIncentiveReducesPrice(deal));
            Assert.Equal(0, sctx.getIncentiveReducesPrice(new Deal()));
            deal.DealerCash = 600;
            Assert.Equal(600, sctx.getIncentiveReducesPrice(deal));

            var priced = new Deal { Term = 36, MonthlyOrOnePayPayment = 400, Cash = 2000, Price = 30000, Profit = 2000, Spread = 10 };
            var newCar = new ScanContext { IsNew = true, MSRP = 30000 };
            // PVI comes out the same with or without IsNew and MSRP. A one-pay of 14400 over 36
            // months matches 36 monthly payments of 400.
            Assert.Equal(86.64, ScanContext.calcPVI(newCar, priced));
            Assert.Equal(86.64, ScanContext.calcPVI(new ScanContext(), priced));
            Assert.Equal(86.64, ScanContext.calcPVI(new ScanContext { IsNew = true, MSRP = 30000, IsOnePayOrCash = true }, new Deal { Term = 36, MonthlyOrOnePayPayment = 14400, Cash = 2000 }));
            // A deal with no term, cash or price gives 0.
            Assert.Equal(0, ScanContext.calcPVI(newCar, new Deal { MonthlyOrOnePayPayment = 400 }));
            Assert.Equal(10.546667, ScanContext.calcPPI(newCar, priced), 6);
            // In this test PPI is non-zero only for the new-car context with an MSRP; the default
            // context gives 0.
            Assert.Equal(0, ScanContext.calcPPI(new ScanContext(), priced));

            var failed = new Deal { FailedToObtainRate = true };
            // A failed rate counts as being past a limit, yet only some past conditions, such as
            // PastMaxMiles, raise the rejected ordering.
            Assert.True(ScanContext.isPastSomething(sctx, failed));
            Assert.False(ScanContext.highOrderByRejected(sctx, failed));
            Assert.True(ScanContext.highOrderByRejected(sctx, new Deal { PastMaxMiles = true }));
            // A markup of 0 is not a markup; 0.5 is.
            Assert.False(sctx.RateIsMarkedup(new Deal { rateMarkup = 0 }));
            Assert.True(sctx.RateIsMarkedup(new Deal { rateMarkup = 0.5 }));
        }

        [Fact]
        public void ComposesProgramLabels()
        {
            var generic = new ScanContext { IsGeneric = true, ProgramDescription = "x" };
            var deal = new Deal { Term = 6, Cash = 500, CapCostReduction = 250, OutOfPocketCash = 900, SellRate = 3.9 };
            // Generic codes pad the term to two digits and the cash to four, so term 6 and cash
            // 500 give "T06C0500".
            Assert.Equal("T06C0500", ScanContext.getLenderCode(generic, deal));
            // Cash of 12345 keeps only its first four digits, giving "C1234".
            Assert.Equal("T06C1234", ScanContext.getProgramCode(generic, new Deal { Term = 6, Cash = 12345 }));
            // The description puts the code before the details. The retail down payment is
            // CapCostReduction (250), and the rate has two decimals.
            Assert.Equal("T06C0500: Term: 6, Down Payment: 250, Interest Rate: 3.90", ScanContext.getProgramDescription(generic, deal));
            Assert.Equal("Term: 6, Down Payment: 250, Interest Rate: 3.90 - AL", ScanContext.composeProgramDescription(generic, deal));
            generic.IsLease = true;
            // For a lease the down payment shown is OutOfPocketCash (900) rather than
            // CapCostReduction.
            Assert.Contains("Down Payment: 900", ScanContext.getProgramDescription(generic, deal));

            var cash = new ScanContext { IsOnePayOrCash = true };
            Assert.Equal(("CASH", "Cash Deal", "Retail Cash Deal"), (ScanContext.getLenderCode(cash, deal), ScanContext.getProgramCode(cash, deal), ScanContext.getProgramDescription(cash, deal)));

            var lender = new ScanContext { LenderCode = "L1", ProgramCode = "ABC", ProgramDescription = "ABC: Standard 36", rateMarket = C.LegacyMarketEnum.NCA };
            var sd = new Deal { securityDeposit = new SecurityDepositItem { Suffix = "A3" } };
            Assert.Equal("L1", ScanContext.getLenderCode(lender, sd));
            // The trailing 3 of the security deposit suffix "A3" adds "~3" to the code and a
            // "Three Sec. Dep." part to the description. Without a deposit the plain program code
            // is used.
            Assert.Equal("ABC~3", ScanContext.composeProgramCode(lender, sd));
            Assert.Equal("ABC", ScanContext.composeProgramCode(lender, new Deal()));
            Assert.Equal("ABC3 : Standard 36 - Three Sec. Dep. - NCA", ScanContext.composeProgramDescription(lender, sd));
            // With the last argument false and no deposit, the "ABC: " prefix is dropped from the
            // stored description before the market is appended.
            Assert.Equal("Standard 36 - NCA", ScanContext.composeProgramDescription(lender, new Deal(), false));
            // A context with no program description yields null.
            Assert.Null(ScanContext.composeProgramDescription(new ScanContext(), sd));
        }

        [Fact]
        public void TermOverridesMergeWithAllTermOverrides()
        {
            var sctx = new ScanContext();
            Assert.Null(sctx.getOverride(36));
            sctx.setOverride(36, C.OverrideTypeEnum.Rate);
            // Setting the same override twice stores it only once.
            sctx.setOverride(36, C.OverrideTypeEnum.Rate);
            Assert.Equal(new[] { C.OverrideTypeEnum.Rate }, sctx.getOverride(36));
            Assert.Null(sctx.getOverride(24));
            sctx.setOverride(0, C.OverrideTypeEnum.Residual);
            // Overrides stored under term 0 apply to every term, alongside overrides set for that
            // specific term.
            Assert.True(sctx.isOverridden(36, C.OverrideTypeEnum.Residual));
            Assert.True(sctx.isOverridden(24, C.OverrideTypeEnum.Residual));
            Assert.False(sctx.isOverridden(24, C.OverrideTypeEnum.Rate));
        }

        [Fact]
        public void RegistrationFeeOverrideReplacesRemovesAndAddsFees()
        {
            var fees = new[] { Tuple.Create("Plate", 50.0, "P", (byte)1), Tuple.Create("Title", 20.0, "T", (byte)2), Tuple.Create("Lien", 10.0, "L", (byte)3) };
            var sctx = new ScanContext();
            // With no override set, every fee comes back with Item5 false and Plate is not
            // reported as removed.
            Assert.Equal(new[] { false, false, false }, sctx.overrideRegistrationFee(fees, out var plate).Select(f => f.Item5));
            Assert.False(sctx.registrationFeeRemoved("Plate"));

            // Descriptions match case-insensitively. The first entry replaces Plate's value and
            // the second removes Title. The third matches nothing, so nothing is removed; the
            // fourth matches nothing and is added.
            sctx.registrationFeeOverride = new DalvoroRegistrationFeeOverride
            {
                Fee = new[]
                {
                    new DalvoroCustomRegistrationFee { Description = "plate", Value = 75 },
                    new DalvoroCustomRegistrationFee { Description = "TITLE", removeIfDescriptionMatch = true },
                    new DalvoroCustomRegistrationFee { Description = "Unknown", removeIfDescriptionMatch = true, isPlateFee = true },
                    new DalvoroCustomRegistrationFee { Description = "Vanity", Value = 30, isPlateFee = true },
                }
            };
            var result = sctx.overrideRegistrationFee(fees, out plate).ToList();
            // The replaced fee takes the override's description and value but keeps its code "P".
            // The added Vanity fee has no code and is marked with Item5 true.
            Assert.Equal(new[] { ("plate", 75.0, "P", false), ("Lien", 10.0, "L", false), ("Vanity", 30.0, (string)null, true) },
                result.Select(f => (f.Item1, f.Item2, f.Item3, f.Item5)));
            // plate is true here because the added fee is a plate fee.
            Assert.True(plate);
            Assert.True(sctx.registrationFeeRemoved("title"));
            // Removal is tracked by description, case-insensitively; a replaced fee does not count
            // as removed.
            Assert.False(sctx.registrationFeeRemoved("Plate"));

            sctx.registrationFeeOverride = new DalvoroRegistrationFeeOverride { removeAllFees = true };
            // removeAllFees returns null instead of a list and reports every fee as removed.
            Assert.Null(sctx.overrideRegistrationFee(fees, out plate));
            Assert.True(sctx.registrationFeeRemoved("Lien"));
        }

        [Fact]
        public void AssignsOnlyRegistrationFeeDataFromAnotherContext()
        {
            var src = new ScanContext { RegistrationFee = 200, WeightFee = 30, registrationFeeName = "Reg", isFlatValue = true, registrationFeeCached = new SortedList<double, double>() };
            src.taxAndFee = new TaxAndFee();
            src.taxAndFee.Add(false, TaxAndFeeTypeEnum.registrationFee, false, 0, 0, 0, 200);
            src.taxAndFee.Add(false, TaxAndFeeTypeEnum.salesTax, false, 0.07, 1000, 70, 70);
            var tgt = new ScanContext { taxAndFee = new TaxAndFee() };
            tgt.taxAndFee.Add(false, TaxAndFeeTypeEnum.processingFee, false, 0, 0, 0, 100);

            // The target keeps its own processing fee (100) and gains the registration fee (200),
            // for a total of 300. Passing true marks the copied fee as advanced, so totalAdvanced
            // is 200 even though the source added it unadvanced. The sales tax is not copied.
            tgt.assignRegistrationFeeDataFrom(src, true);
            Assert.Equal(300, tgt.taxAndFee.Total);
            Assert.Equal(200, tgt.taxAndFee.totalAdvanced);
            Assert.Null(tgt.taxAndFee.getItem(TaxAndFeeTypeEnum.salesTax));
            Assert.Equal((200.0, 30.0, "Reg", true), (tgt.RegistrationFee, tgt.WeightFee, tgt.registrationFeeName, tgt.isFlatValue));
            // The cached fee table is shared by reference, not copied.
            Assert.Same(src.registrationFeeCached, tgt.registrationFeeCached);

            tgt.assignRegistrationFeeDataFrom(new ScanContext());
            // Copying from a context that has no tax table, without the flag, leaves the target's
            // table null.
            Assert.Null(tgt.taxAndFee);
        }
    }
}
