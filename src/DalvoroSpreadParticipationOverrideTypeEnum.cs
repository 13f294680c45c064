/*
 * Lists three kinds of spread participation override, with RateMarkup as the zero default.
 */
namespace DALVORO.Core
{
    public enum DalvoroSpreadParticipationOverrideTypeEnum
    {
        RateMarkup = 0,
        CapCostParticipation = 1,
        FlatFee = 2
    }
}
