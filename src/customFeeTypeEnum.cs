/*
 * Names the kinds of custom fee, with plain Fee as the zero default.
 */
namespace DALVORO.Core
{
    public enum customFeeTypeEnum
    {
        Fee = 0,
        ServiceContract = 1,
        Insurance = 2,
    }
}
