/*
 * Holds the base request plus the desired value a profit roll aims for.
 */
namespace DALVORO.Core
{
    public class DalvoroRollProfitRequest
    {

        public DalvoroRequest Request { get; set; }
        public double desiredValue { get; set; }
    }
}
