namespace DALVORO.Core
{
    public class GenericMileageResidual
    {
        /// <summary>
        /// The order of the members sets their int values from zero, so new members go only at the
        /// end or stored numeric values will shift.
        /// </summary>
        public enum CalcType : int { DemoCentPerMile, ResidualPct, PctOfResidualPct, DemoDollarValue };
        
        /// <summary>
        /// Adjustment Type
        /// </summary>
        public CalcType Type { get; set; }
        /// <summary>
        /// Number of miles user is alowed to drive withour any depreciatian penality
        /// </summary>
        public int FreeMiles { get; set; }
        /// <summary>
        /// Minimum annual miles
        /// </summary>
        public int MinAnnualMiles { get; set; }
        /// <summary>
        /// Maximum annual miles
        /// </summary>
        public int MaxAnnualMiles { get; set; }
        /// <summary>
        /// Minimum miles per demo year
        /// </summary>
        public int MinDemoMiles { get; set; }
        /// <summary>
        /// Maximum miles per demo year
        /// </summary>
        public int MaxDemoMiles { get; set; }

        /// <summary>
        /// Mile (x) vs Adjust (y) decimal value pairs
        /// for example: 
        /// 1000 0.004 - unadjust 0.4 cents per miles for first 1000
        /// 5000 -0.002 - unadjust 0.6 cents per miles for extra 5000 miles
        /// </summary>
        public IntDoubleTuple[] Data { get; set; }
    }
}
