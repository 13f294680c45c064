/*
 * Enumerations for payment frequency, for odd-day interest calculation (per diem or per period),
 * and for how per-period payments are derived.
 */
namespace DALVORO.Core
{
    public enum DalvoroPaymentScheduleEnum
    {
        Monthly,
        BiWeekly,
        Weekly,
        Yearly
    }

    public enum DalvoroPaymentScheduleOddDaysInterestCalcTypeEnum
    {
        PerDiem,
        PerPeriod
    }

    public enum DalvoroPaymentScheduleCalcTypeEnum
    {
        DivideMonthlyPaymentAddFee,
        UsePeriodPayment
    }
}
