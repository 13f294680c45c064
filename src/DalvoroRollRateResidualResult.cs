/*
 * Holds the outcome of a rate and residual roll: residual percentages before and after as whole
 * numbers, the rate, each side's covered share, and target and acquired payments.
 */
namespace DALVORO.Core
{
    public class DalvoroRollRateResidualResult
    {
        public int originalResidualPct;
        public int residualPct;
        public double Rate;

        public double coveredByResidualPct;
        public double coveredByRatePct;

        public double targetPayment;
        public double acquiredPayment;  // do not show it anywhere

        // temporarily
        public Deal Deal;

    }
}
