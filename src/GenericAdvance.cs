using System;
using System.Linq;

namespace DALVORO.Core
{
    /// <summary>
    /// Generic Advance is intended to enable branching that can lead to "Advance from MSRP" / "advance from cost" applications in the lease world,
    /// e.g. when generating a new retained equity amount.  The type and value inside the this class can be configured such that implementations
    /// do not need to be.
    /// </summary>
    public class GenericAdvance
    {
        /// <summary>
        /// Chooses how Value is read: as a percentage of dealer cost, as a percentage of MSRP, as a
        /// flat override, or ignored in favour of the standard lesser-of rule.
        /// </summary>
        public enum CalcTypeEnum
        {
            /// <summary>
            /// Leverage DALVORO's standard implementation
            /// </summary>
            LessOfCRVMRMOrMSRP,
            /// <summary>
            /// Value is amount to be leveraged off of vehicle cost 
            /// </summary>
            DealerCostPct,
            /// <summary>
            /// Value is amount to be leveraged off of vehicle MSRP
            /// </summary>
            MSRPPct,
            /// <summary>
            /// Value is flat raw value override
            /// </summary>
            Flat,
        }
        /// <summary>
        /// Gets or sets the advance type, which is used to branch tax and other advance related calculations
        /// </summary>
        public CalcTypeEnum Type { get; set; }
        /// <summary>
        /// Gets or sets the advance value, which can be used to leverage calcType across vehicle"s cost, MSRP and a flat value.
        /// </summary>
        public double Value { get; set; }
    }
}
