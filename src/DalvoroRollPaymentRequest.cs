/*
 * Holds the base request plus the desired value a payment roll aims for.
 */
namespace DALVORO.Core
{
    public class DalvoroRollPaymentRequest
    {
        public DalvoroRequest Request { get; set; }
        public double desiredValue { get; set; }
    }
}
