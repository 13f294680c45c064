
/*
 * Copies a lease filter in two steps: the lease-only flags are set in the object initializer, and
 * then the shared filter fields are written onto the same object by DalvoroRequestFilterDeepCopy.
 */
namespace DALVORO.Core
{
    public static class DalvoroRequestFilterLeaseDeepCopy
    {
        public static DalvoroRequestFilterLease deepCopy(this DalvoroRequestFilterLease src)
        {
            // Null in, null out. Past this point src is non-null, so the shared copy below does
            // not take its early return.
            if (src == null) return null;
            var currDest = new DalvoroRequestFilterLease()
            {
                includeAcquisitionFeeWaived = src.includeAcquisitionFeeWaived,
                includeBalloons = src.includeBalloons,
                includeBalloonsOnly = src.includeBalloonsOnly,
                includeFirstPaymentWaived = src.includeFirstPaymentWaived,
                includeMultipleSecurityDeposits = src.includeMultipleSecurityDeposits,
                includeSecurityDeposits = src.includeSecurityDeposits,
                includeZeroDueAtLeaseSigningRegardlessOfCustomerCash = src.includeZeroDueAtLeaseSigningRegardlessOfCustomerCash
            };
            DalvoroRequestFilterDeepCopy.deepCopy(src, currDest);
            return currDest;
        }
    }
}
