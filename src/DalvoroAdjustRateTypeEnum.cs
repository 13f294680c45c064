/*
 * Enumerates how a rate is adjusted: none, by spread, by rate, or paidReserve.
 */
namespace DALVORO.Core
{
    public enum DalvoroAdjustRateTypeEnum
    {
        None,
        Spread,
		Rate,
        paidReserve
    }
}
