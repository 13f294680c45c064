/*
 * One PST price row: a passenger flag, a price, a rate and a GST-taxable flag.
 */
namespace DALVORO.Core
{
    public class PSTRate
    {

        public bool isPassenger;
        public double Price;
        public double Rate;
        public bool taxableByGST;
    }
}
