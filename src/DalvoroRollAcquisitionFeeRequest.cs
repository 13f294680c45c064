/*
 * Holds a base request and a target payment for acquisition-fee rolling.
 */
namespace DALVORO.Core
{
    public class DalvoroRollAcquisitionFeeRequest
    {
        public DalvoroRequest Request;
        public double Payment;
    }
}
