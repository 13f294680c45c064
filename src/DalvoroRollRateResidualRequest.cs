namespace DALVORO.Core
{
    /// <summary>
    /// The payment target is shared between residual and rate by rvPercentInRoll and
    /// ratePercentInRoll; with the defaults of 30 and 70 they add up to 100.
    /// </summary>
    public class DalvoroRollRateResidualRequest
    {
        public DalvoroRequest Request;
        public double Payment;
        // rate / residual control
        public double maxResidualAdjustment;
        public double minRate; // 5%
        public double minResidualPct; // 50%
        public double maxRate; // 15%;
        public double rvPercentInRoll; // default: 30% - we calculate adjustment for this value based on (15% - 5%) = 10% -> value to calc the rate
        public double ratePercentInRoll; // default: 70% - we calculate adjustment for this value based on (100% - 50%) = 50% -> value to calc the rate

        /// <summary>
        /// Number of decimal places used for the result values.
        /// </summary>
        public int decimalPlaces;

    }
}
