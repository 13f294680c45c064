namespace DALVORO.Core
{
    /// <summary>
    /// Deal request plus the target value for the cap cost roll.
    /// </summary>
    public class DalvoroRollCapCostRequest
    {

        public DalvoroRequest Request { get; set; }
        /// <summary>
        /// 0 based - 1 month payment
        /// </summary>
        public double desiredValue { get; set; }
    }
}
