/*
 * Tells a vehicle turned in from one traded in, with TurnIn as the zero default.
 */
namespace DALVORO.Core
{
    public enum TradeInTypeEnum
    {
        TurnIn = 0,
        TradeIn = 1
    }
}
