using System.Collections.Generic;

namespace DALVORO.Core
{
    /// <summary>
    /// CodeIDs and IDCodes are meant as reverse maps of each other, so when one changes the other
    /// should change with it.
    /// </summary>
    public class LenderNameCodeCacheItem
    {
        public Dictionary<string, LenderNameCodeTier> Lenders { get; set; }

        // for quick lookup of lender extra info - unique
        public Dictionary<string, int> CodeIDs { get; set; }

        public Dictionary<int, string> IDCodes { get; set; }
        /// <summary>
        /// Maps a lender code to its display name.
        /// </summary>
        public Dictionary<string, string> CodeNames { get; set; }
    }
}
