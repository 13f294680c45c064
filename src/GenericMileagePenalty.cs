namespace DALVORO.Core
{
    /// <summary>
    /// One penalty row per lease term, holding the mileage caps with their penalties and the
    /// mileage ceiling for that term.
    /// </summary>
    public class GenericMileagePenalty
    {
        /// <summary>
        /// Lease term
        /// </summary>
        public int Term { get; set; }
        /// <summary>
        /// Vehicle milage cap and Penalty
        /// </summary>
        public IntDoubleTuple[] Data { get; set; }
        /// <summary>
        /// if Milage is greater than maximum, then we use MaxMilage value instead
        /// </summary>
        public int MaxMiles { get; set; }
    }
}
