using System.Linq;

namespace DALVORO.Core
{
    /// <summary>
    /// The nullable flags have three states, so null (not given) is kept apart from an explicit
    /// false.
    /// </summary>
    public class DalvoroRequestFilterLease : DalvoroRequestFilter
    {
        public bool includeMultipleSecurityDeposits { get; set; }

        public bool? includeSecurityDeposits { get; set; }

        // skip results, when does not have any refund
        public bool? includeFirstPaymentWaived { get; set; }

        public bool? includeAcquisitionFeeWaived { get; set; }
        public bool includeBalloons { get; set; }

        /// <summary>
        /// When set, only balloon results are kept; it goes with includeBalloons.
        /// </summary>
        public bool includeBalloonsOnly { get; set; }

        // because SD can be anything from $0 to whatever - scanner can be slow. Here is a special flag: on mobile it needs to be TRUE to avoid possible delays
        public bool? includeZeroDueAtLeaseSigningRegardlessOfCustomerCash { get; set; }
    }
}
