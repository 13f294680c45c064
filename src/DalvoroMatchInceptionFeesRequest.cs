namespace DALVORO.Core
{
    public class DalvoroMatchInceptionFeesRequest
    {
        public DalvoroRequest Request { get; set; }

        /// <summary>
        /// The target amount that the inception fees should come to.
        /// </summary>
        public double desiredDownpayment { get; set; }
        
        /// <summary>
        /// only first payment will be adjusted
        /// </summary>
        public bool firstPaymentOnly { get; set; }
    }
}
