/*
 * Holds a trade-in's purchase and lease parts and derives totals from them: calcTotal sums the two
 * into Total, and both getters read only Total, so calcTotal must run first or they return 0.
 */
using System;
using System.Linq;

namespace DALVORO.Core
{
    public class TradeIn
    {
        public int Id { get; set; }
        public TradeInTuple Purchase{ get; set; }
        public TradeInTuple Lease{ get; set; }

        public TradeInTuple Total { get; set; }
        public TradeInTuple[] Item { get; set; }

        public void calcTotal()
        {
            // A missing Purchase or Lease counts as zero; Division, isLeased and Type stay at
            // their defaults, and Item is not summed.
            Total = new TradeInTuple()
            {
                ACV = (this.Purchase?.ACV ?? 0) + (this.Lease?.ACV ?? 0),
                Allowance = (this.Purchase?.Allowance ?? 0) + (this.Lease?.Allowance ?? 0),
                payOff = (this.Purchase?.payOff ?? 0) + (this.Lease?.payOff ?? 0),
                bookValue = (this.Purchase?.bookValue ?? 0) + (this.Lease?.bookValue ?? 0),
                DesiredCashBack = (this.Purchase?.DesiredCashBack ?? 0) + (this.Lease?.DesiredCashBack ?? 0),
            };
        }

        public double getTradeEquity()
        {
            if (Total == null) return 0;

            // Equity is allowance minus payoff, rounded to two decimals with halves away from
            // zero.
            double result = Math.Round(Total.Allowance - Total.payOff, 2,MidpointRounding.AwayFromZero);
            // Zero or negative equity cancels any cash back by writing to Total.
            if (result <= 0)
                Total.DesiredCashBack = 0;

            // Example: allowance 10000 and payoff 7000 give 3000; cash back 1000 returns 2000,
            // while cash back 5000 returns 0 and caps DesiredCashBack at 3000.
            if (Total.DesiredCashBack > 0)
            {
                double equity = result;
                result = Math.Round(Math.Max(result - Total.DesiredCashBack, 0),2,MidpointRounding.AwayFromZero);
                if (result == 0)
                    Total.DesiredCashBack = equity;
            }
            return result;
        }

        public double getTradeOverAllowance()
        {
            if (Total == null) return 0;

            // Not rounded; ACV 9000 and allowance 10000 give -1000.
            return (Total.ACV - Total.Allowance);
        }
    }
    public class TradeInTuple
    {
        public double ACV { get; set; }
        public double Allowance { get; set; }
        public double payOff { get; set; }

        public double bookValue { get; set; } 
        public TradeInDivisionEnum Division { get; set; }
        public bool isLeased { get; set; }
        public TradeInTypeEnum Type { get; set; }
        public double DesiredCashBack { get; set; }
    }
}
