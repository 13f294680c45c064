/*
 * Returns the resulting payment, the acquisition fee amount and the Deal object.
 */
namespace DALVORO.Core
{
    public class DalvoroRollAcquisitionFeeResult
    {
        // acquired payment
        public double Payment;
        public double AcqusitionFee;

        // temporarily
        public Deal Deal;
    }
}
