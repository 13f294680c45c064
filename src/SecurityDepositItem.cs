/*
 * Holds one security-deposit rule: eligibility fields, a base-amount delegate, and a table of caps
 * mapped to values. The static methods A through E match the Calculate delegate's signature. Most
 * of them take a base from the deal's paymentForSecurityDeposit or, when that is null, from the
 * rule's getBase, and round it up to a step through calcAndRound. baseAsBasePayment and
 * baseAsPayment match getBase's signature and spread one-pay or cash payments over the term. B and
 * D read the cap table filled through Add.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core
{
    public class SecurityDepositItem
    {
        public enum PreviousCustomerEnum { All, PreviousOnly, NonPreviousOnly };
        public double MinRate = 0;
        public double RateAdjustment = 0;
        public double AcquisitionFeeAdjustment = 0;
        public int MinCreditScore = 0;
        public int MaxCreditScore;
        public int Index = 0;
        public int Number;
        public double Round;
        public double Minimum = 0;
        public bool ParticipationAllowed;
        public string Suffix = null;
        public PreviousCustomerEnum PreviousCustomer = PreviousCustomerEnum.All;

        public Func<ScanContext, Deal, double> getBase;

        public Func<ScanContext, Deal, double> Calculate;

        /// <summary>
        /// Caps are stored as decimal keys, so lookups compare exactly. SortedList keeps the keys
        /// ascending, which the binary search in find depends on.
        /// </summary>
        internal SortedList<decimal, double> data = new SortedList<decimal, double>();

        public char? lastSuffixChar()
        {
            if (String.IsNullOrEmpty(Suffix))
                return null;
            return Suffix[Suffix.Length - 1];
        }

        /// <summary>
        /// A cap already present is ignored, so the first value added for a cap wins.
        /// </summary>
        public void Add(double cap, double value)
        {
            if (this.data.ContainsKey((decimal)cap))
                return;
            this.data.Add((decimal)cap, value);
        }

        public double find(double cap)
        {
            // A miss yields the complement of the insertion point, and ~i - 1 then picks the
            // largest cap below the request. For caps {10000, 20000}, 15000 gives index 0; 5000,
            // or an empty table, gives -1 and returns 0.
            int i = Array.BinarySearch(data.Keys.ToArray<decimal>(), (decimal)cap);
            if (i < 0)
                i = ~i - 1;
            if (i < 0)
                return 0;
            return data.Values[i];
        }

        public static double baseAsBasePayment(ScanContext sctx, Deal deal)
        {
            // With upfront sales tax the full Payment is the base, otherwise BasePayment. For
            // one-pay or cash it is spread over Term and rounded to cents, e.g. 3600 over 36 gives
            // 100.
            var pmt = deal.IsUpfrontSalesTax ? deal.Payment : deal.BasePayment;
            if (sctx.IsOnePayOrCash)
                return Math.Round(pmt / deal.Term, 2, MidpointRounding.AwayFromZero);
            return pmt;
        }

        public static double baseAsPayment(ScanContext sctx, Deal deal)
        {
            if (sctx.IsOnePayOrCash)
                return Math.Round(deal.Payment / deal.Term, 2, MidpointRounding.AwayFromZero);
            return deal.Payment;
        }

        static double calcAndRound(ScanContext sctx, Deal deal, double round, double min, double multiplier = 1)
        {
            var y = deal.paymentForSecurityDeposit ?? (deal.securityDeposit?.getBase(sctx, deal) ?? 0);
            // A zero base returns 0 before Minimum is applied, and a zero round returns the scaled
            // base unrounded, also skipping Minimum.
            if (y == 0)
                return 0;
            if (round == 0)
                return y * multiplier;

            // Rounds to the nearest step and adds one step if that fell short, giving a ceiling.
            // With round 50, a base of 412 gives 8 steps, 400, then 450.
            var result = Math.Round(y / round, 0);
            result = result * round;
            if (DalvoroPrimitive.compareCurrency(result, y) < 0)
                result += round;
            // The rounded step is multiplied, and the minimum is applied last.
            result *= multiplier;
            if (result < min)
                result = min;
            return result;
        }

        public static double A(ScanContext sctx, Deal deal)
        {
            if (deal == null)
                return 0;
            return calcAndRound(sctx, deal, deal.securityDeposit.Round, deal.securityDeposit.Minimum, 1);
        }

        public static double B(ScanContext sctx, Deal deal)
        {
            if (deal == null)
                return 0;
            // Returns the table value for the largest cap not above the deal's Price.
            return deal.securityDeposit.find(deal.Price);
        }

        public static double C(ScanContext sctx, Deal deal)
        {
            if (deal == null)
                return 0;
            var value = calcAndRound(sctx, deal, deal.securityDeposit.Round, 0, 1);
            // Minimum acts as an upper limit here: the rounded deposit is lowered to it, never
            // raised.
            if (value > deal.securityDeposit.Minimum)
                value = deal.securityDeposit.Minimum;
            return value;
        }
        
        public static double D(ScanContext sctx, Deal deal)
        {
            if (deal == null || !deal.securityDeposit.data.Any())
                return 0;
            // The first cap is the rounding step and its value is added on. For {25: 100}, a base
            // of 412 rounds up to 425, giving 525. A zero base still returns 100.
            return calcAndRound(sctx, deal, (double)deal.securityDeposit.data.Keys[0], 0) + deal.securityDeposit.data.Values[0];
        }

        public static double E(ScanContext sctx, Deal deal)
        {
            if (deal == null)
                return 0;
            // The number of table entries is used as the multiplier. An empty table gives a zero
            // deposit whenever Round is nonzero, raised to Minimum when one is set.
            return calcAndRound(sctx, deal, deal.securityDeposit.Round, deal.securityDeposit.Minimum, deal.securityDeposit.data.Count);
        }
    }
}
