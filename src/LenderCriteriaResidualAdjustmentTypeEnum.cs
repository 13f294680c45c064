/*
 * Enumerates residual adjustment kinds: Unknown, WearCare and MRM.
 */
namespace DALVORO.Core
{
    public enum LenderCriteriaResidualAdjustmentTypeEnum
    {
		Unknown,
		WearCare,
		MRM
    }
}
