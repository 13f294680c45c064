/*
 * Requests payments for a set of products on a deal; each product is a CustomFee with an added
 * maxValue.
 */
namespace DALVORO.Core
{
    public class DalvoroProductPaymentRequest
    {
        public DalvoroProductPaymentRequestProduct[] Product { get; set; }

        public DalvoroRequest Request { get; set; }
    }

    public class DalvoroProductPaymentRequestProduct: CustomFee
    {
        public double maxValue { get; set; }
    }
}
