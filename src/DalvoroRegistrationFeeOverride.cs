/*
 * Pairs a removeAllFees switch with an array of custom registration fee entries.
 */
namespace DALVORO.Core
{
    public class DalvoroRegistrationFeeOverride
    {
        public bool removeAllFees { get; set; }

        public DalvoroCustomRegistrationFee[] Fee { get; set; }
    }
}
