/*
 * Carries a rate adjustment: its type, the base request and target value.
 */
namespace DALVORO.Core
{
    public class DalvoroAdjustRateRequest
    {
        public DalvoroAdjustRateTypeEnum Type { get; set; }
        public DalvoroRequest Request { get; set; }
        public double desiredValue { get; set; }
    }
}
