/*
 * DalvoroValueNoteEnabled is a shared value, note and enabled triple; the cap cost roll result
 * uses it for price, trade-in and cash, plus a trade-in purchase flag.
 */
namespace DALVORO.Core
{
    public class DalvoroValueNoteEnabled
    {
        public double Value { get; set; }

        public string Note { get; set; }

        public bool Enabled { get; set; }
    }

    public class DalvoroRollCapCostResult
    {
        public DalvoroValueNoteEnabled Price { get; set; }
        public DalvoroValueNoteEnabled tradeIn { get; set; }
        public bool tradeInIsPurchased { get; set; }
        public DalvoroValueNoteEnabled Cash { get; set; }
    }
}
