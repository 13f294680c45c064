/*
 * Names two trade-in divisions and keeps zero for Undefined when none is set.
 */
namespace DALVORO.Core
{
    public enum TradeInDivisionEnum
    {
        Undefined = 0,
        Division1 = 1,
        Division2 = 2,
    }
}
