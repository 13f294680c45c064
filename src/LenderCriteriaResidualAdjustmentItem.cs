/*
 * Describes one residual adjustment with its criteria, name, term range and value.
 */
namespace DALVORO.Core
{
    public class LenderCriteriaResidualAdjustmentItem
    {
        public LenderCriteriaResidualAdjustmentTypeEnum Criteria;
        public string Name;
        public int TermFrom;
        public int TermTo;
        public double Value;

    }
}
