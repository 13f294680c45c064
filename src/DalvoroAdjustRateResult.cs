/*
 * Holds the outcome of a rate adjustment: the discount rate, maximum spread and maximum allowable
 * rate as strings, numeric spread, rate and reserve values, and flags plus message and title text.
 */
namespace DALVORO.Core
{
    public class DalvoroAdjustRateResult
    {
        public string discountRate { get; set; }
        public string maximumSpread { get; set; }
        public string maxAllowableRate { get; set; }

        public double Spread { get; set; }
        public double Rate { get; set; }
        public double paidReserve { get; set; }
        public double resultingPaidReserve { get; set; }
        public bool rateSpreadIsPercent { get; set; }
        public bool Enabled { get; set; }

        public string Message { get; set; }
        public double maxReserve { get; set; }
        public string Title { get; set; }
    }
}
