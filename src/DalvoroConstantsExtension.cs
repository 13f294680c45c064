/*
 * Gives bookEnum a lowercase toString, separate from Enum.ToString: NADA maps to a fixed display
 * string and any other value to its member name.
 */
using System;

namespace DALVORO.Core
{
    public static class DalvoroConstantsExtension
    {
        public static String toString(this DalvoroConstants.bookEnum src)
        {
            return src == DalvoroConstants.bookEnum.NADA ? "J.D.Power" : src.ToString();
        }
    }
}
