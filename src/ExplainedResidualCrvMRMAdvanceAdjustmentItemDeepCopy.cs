/*
 * Copies an adjustment item by passing Add through its deepCopy and assigning adjAdvance,
 * adjCRVMRM, adjResidual and Description directly. A null source gives null.
 */
namespace DALVORO.Core
{ 
    public static class ExplainedResidualCrvMRMAdvanceAdjustmentItemDeepCopy
    {
        public static ExplainedResidualCrvMRMAdvanceAdjustmentItem deepCopy(this ExplainedResidualCrvMRMAdvanceAdjustmentItem src)
        {
            if (src == null) { return null; }
            return new ExplainedResidualCrvMRMAdvanceAdjustmentItem{
                Add = src.Add.deepCopy(),
                adjAdvance = src.adjAdvance,
                adjCRVMRM = src.adjCRVMRM,
                adjResidual = src.adjResidual,
                Description = src.Description
            };
        }
    }
}
