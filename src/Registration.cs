/*
 * Copy helpers for registration fee types. The override copy rebuilds its Fee array by calling
 * deepCopy on each entry. The parameter copy has two overloads: one takes a description that
 * replaces the source's own, and the one-argument form forwards to it with the source's
 * Description.
 */
using System.Linq;

namespace DALVORO.Core
{
    public static class DalvoroCustomRegistrationFeeDeepCopy
    {
        /// <summary>
        /// Copies the four fields into a new instance. A null source gives null.
        /// </summary>
        public static DalvoroCustomRegistrationFee deepCopy(this DalvoroCustomRegistrationFee src)
        {
            if (src == null) { return null; }

            return new DalvoroCustomRegistrationFee
            {
                Description = src.Description,
                removeIfDescriptionMatch = src.removeIfDescriptionMatch,
                isPlateFee = src.isPlateFee,
                Value = src.Value,
            };
        }

        /// <summary>
        /// removeAllFees is copied as it stands. A null Fee stays null; otherwise each element is
        /// copied with deepCopy into a new array of the same length.
        /// </summary>
        public static DalvoroRegistrationFeeOverride deepCopy(this DalvoroRegistrationFeeOverride src)
        {
            if (src == null) { return null; }

            DalvoroRegistrationFeeOverride tgt = new DalvoroRegistrationFeeOverride
            {
                removeAllFees = src.removeAllFees,
                Fee = src.Fee == null ? null : src.Fee.Select(f => f.deepCopy()).ToArray()
            };
            return tgt;
        }
    }

    public static class DalvoroRegistrationFeeDeclarationDeepCopy
    {
        /// <summary>
        /// The description argument wins whenever it is non-null; only a null argument falls back
        /// to src.Description. For example, deepCopy(p, "Plate") sets Description to "Plate", while
        /// deepCopy(p, null) keeps p.Description.
        /// </summary>
        public static DalvoroRegistrationFeeParameter deepCopy(this DalvoroRegistrationFeeParameter src, string description)
        {
            if (src == null) { return null; }

            return new DalvoroRegistrationFeeParameter
            {
                Description = description ?? src.Description,
                elementType = src.elementType,
                requestPath = src.requestPath,
                Requirement = src.Requirement,
                valueType = src.valueType
            };
        }

        public static DalvoroRegistrationFeeParameter deepCopy(this DalvoroRegistrationFeeParameter src)
        {
            // This null check must come first, because src.Description on the next line is
            // evaluated before the call and would throw on a null src.
            if (src == null) { return null; }

            return src.deepCopy(src.Description);
        }
    }
}
