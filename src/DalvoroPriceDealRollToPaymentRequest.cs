namespace DALVORO.Core
{
    /// <summary>
    /// Deal request plus the target payment, and the custom fees that may be changed to reach it.
    /// </summary>
    public class DalvoroPriceDealRollToPaymentRequest
    {
        public DalvoroRequest Request { get; set; }
        public double desiredValue { get; set; }

        public RollCustomFee[] customFeeToAdjust { get; set; }

        public bool leaseRollToBaseMonthlyPayment { get; set; } // UI should set it to true, hardcoded disable altering contract details on waiver
    }

    /// <summary>
    /// Custom fees are picked out by Description, so descriptions should be unique within one
    /// request.
    /// </summary>
    public class RollCustomFee
    {
        public string Description { get; set; }

    }
}
