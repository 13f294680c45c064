/*
 * Holds one registration fee entry: a description, an amount and two flags.
 */
namespace DALVORO.Core
{
    public class DalvoroCustomRegistrationFee
    {
         public string Description;
         public double Value;
         public bool isPlateFee;
         public bool removeIfDescriptionMatch;
    }
}
