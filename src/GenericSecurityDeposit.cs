namespace DALVORO.Core
{
    /// <summary>
    /// Used for lookup purpose
    /// </summary>
    public class GenericSecurityDeposit
    {
        /// <summary>
        /// The member order sets the stored numeric value, so new calculation types go only at the
        /// end.
        /// </summary>
        public enum CalcTypeEnum { RoundedMinimum, FlatAmountBasedOnPrice, RoundedMaximum, RoundedAdd, RoundedMinimumMultiply}
        public CalcTypeEnum Type { get; set; }
        public int Number { get; set; }

        public double RateAdjustment { get; set; }
        public double AcquisitionFeeAdjustment { get; set; }

        public double MinRate { get; set; }

        /// <summary>
        /// either minimum or maximum deposit value
        /// </summary>
        public double MinOrMaxValue { get; set; }
        /// <summary>
        /// Used together with MinRate and Data when the deposit is looked up; RoundTo gives the
        /// step the deposit amount is rounded to.
        /// </summary>
        public bool ParticipationAllowed { get; set; }
        public double RoundTo { get; set; }

        /// <summary>
        /// if MinRate is not achieved, we look for it in this value
        /// if we find lower rate, then we use the rate to calculate deposit
        /// </summary>
        public DoubleDoubleTuple[] Data { get; set; }




    }
}
