/*
 * DalvoroValueNoteEnabledPaymentReserve adds profit and paid reserve to the value, note and
 * enabled triple; the profit roll result returns one each for cash, profit and trade-in.
 */
namespace DALVORO.Core
{
    public class DalvoroValueNoteEnabledPaymentReserve : DalvoroValueNoteEnabled
    {
        public double Profit { get; set; }
        public double PaidReserve { get; set; }
    }

    public class DalvoroRollProfitResult
    {
        public DalvoroValueNoteEnabledPaymentReserve Cash { get; set; }
        public DalvoroValueNoteEnabledPaymentReserve Profit { get; set; }
        public DalvoroValueNoteEnabledPaymentReserve TradeIn { get; set; }
    }
}
