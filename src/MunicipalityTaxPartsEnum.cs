/*
 * Names the jurisdiction parts a municipality tax divides into, with State as zero.
 */
namespace DALVORO.Core
{
    public enum MunicipalityTaxPartsEnum
    {
        State = 0,
        County = 1,
        City = 2,
        RTA = 3,
        RTD = 4,
        PST = 5,
        GST = 6,
    }
}
