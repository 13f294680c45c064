/*
 * Holds a used vehicle's book codes, each pairing a book with a code string.
 */
using DALVORO.Core;


namespace DALVORO.Core
{
    public class vehicleUsedData
    {
        public vehicleBookCode[] bookCode{ get; set; }
    }
    public class  vehicleBookCode
    {
        public DalvoroConstants.bookEnum book;
        public string code;
    }
}
