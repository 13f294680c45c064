/*
 * Returns cash and payment entries, each carrying profit and paid reserve.
 */
namespace DALVORO.Core
{
    public class DalvoroRollPaymentResult
    {
        public DalvoroValueNoteEnabledPaymentReserve Cash { get; set; }
        public DalvoroValueNoteEnabledPaymentReserve Payment { get; set; }
    }
}
