using System;
using System.Linq;

namespace DALVORO.Core
{
    /// <summary>
    /// Rebuilds the Code, Tier and calcType arrays as new objects, so editing the copy's entries
    /// does not change the source lender.
    /// </summary>
    public static class LenderNameCodeTierDeepCopy
    {
        public static LenderNameCodeTier deepCopy(this LenderNameCodeTier src)
        {
            if (src == null)
            {
                return null;
            }

            // A null Code or Tier array stays null instead of becoming an empty array.
            LenderNameCodeTier tag = new LenderNameCodeTier
            {
                Name = src.Name,
                Code = src.Code == null ? null : src.Code.Select(f => new LenderCode() { Code = f.Code, Type = f.Type }).ToArray(),
                Tier = src.Tier == null ? null : src.Tier.Select(f => new LenderTier() { Code = f.Code, Name = f.Name, Type = f.Type }).ToArray(),
                calcType = src.calcType == null ? null : src.calcType.ToArray(),
                programCode = src.programCode,
                securityNumber = src.securityNumber
            };

            return tag;
        }
    }
}
