/*
 * Lists spread types after Undefined at zero. Greater and Closer take 1 and 2 from declaration
 * order.
 */
namespace DALVORO.Core
{
    public enum mPencilSpreadTypeEnum
    {
        Undefined = 0,
        Greater,
        Closer
    }
}
