/*
 * Returns matched cash and paid reserve, with a reserve note and its visibility flag.
 */
namespace DALVORO.Core
{
    public class DalvoroMatchInceptionFeesResult
    {
        public double Cash { get; set; }

        public double paidReserve { get; set; }

        public string reserveNote { get; set; }
        public bool reserveNoteVisible { get; set; }
    }
}
