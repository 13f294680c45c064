/*
 * Pairs a request with a target payment and an optional rebate cap, and a result with a payment,
 * rebate and deal.
 */
namespace DALVORO.Core
{
    public class DalvoroRollRebateRequest
    {
        public DalvoroRequest Request;
        public double Payment;

        public double? maxRebate;
    }
    public class DalvoroRollRebateResult
    {
        public double Payment;

        public double Rebate;
        public Deal Deal;
    }
}
