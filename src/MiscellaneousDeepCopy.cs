/*
 * Copies a DalvoroDollarPercent into a new object with the same Type and Value. A null source
 * gives null.
 */
using Newtonsoft.Json;

namespace DALVORO.Core
{
    public static class MiscellaneousDeepCopy
    {
        public static DalvoroDollarPercent deepCopy(this DalvoroDollarPercent src)
        {
            if (src != null) { return new DalvoroDollarPercent { Type = src.Type, Value = src.Value }; }
            return null;
        }
    }
}
