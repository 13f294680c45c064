/*
 * Limits for raising a lender acquisition fee; minimumAllowedValue may be null.
 */
namespace DALVORO.Core
{
    public class LenderAcquisitionFeeBumpItem
    {
        public double maxMarkUp;
        public bool markUpAdvanced;
        public double? minimumAllowedValue;
    }
}
