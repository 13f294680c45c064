/*
 * Groups mileage penalty tables with residual adjustment rules for lookup.
 */
namespace DALVORO.Core
{
    public class GenericMileage
    {
        public GenericMileagePenalty[] Penalty { get; set; }
        public GenericMileageResidual[] residualAdjustment { get; set; }
    }
}
