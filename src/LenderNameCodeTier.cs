namespace DALVORO.Core
{
    /// <summary>
    /// Holds a lender's lease and retail codes and tiers, each tagged with a LeaseRetailTypeEnum.
    /// </summary>
    public class LenderNameCodeTier
    {
        public string Name;

        public LenderCode[] Code { get; set; }

        public LenderTier[] Tier { get; set; }



        // default - having lease+retail, if only one of them specified, we must guess other
        // we  CalcType : F; programCode = ""; securityNumber = 25;, otherwise head empty
        public DalvoroConstants.CalcTypeEnum[] calcType { get; set; }
        /// <summary>
        /// Null securityNumber means no security deposit number was given for this lender.
        /// </summary>
        public string programCode { get; set; }
        public int? securityNumber { get; set; }
    }

 

    /// <summary>
    /// One lender code for a single program type, lease or retail.
    /// </summary>
    public class LenderCode
    {
        public DalvoroConstants.LeaseRetailTypeEnum Type { get; set; }
        public string Code { get;set; }
    }

    public class LenderTier
    {
        public string Name;
        public string Code { get; set; }
        // each tier
        public DalvoroConstants.LeaseRetailTypeEnum Type { get; set; }
    }
}
