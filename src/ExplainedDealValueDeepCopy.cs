/*
 * Copies an ExplainedDealValue into a new object holding the same Type and Value; a null source
 * gives null.
 */
using System;

namespace DALVORO.Core
{
    public static class ExplainedDealValueDeepCopy
    {
        public static ExplainedDealValue deepCopy(this ExplainedDealValue src)
        {
            if (src == null)
            {
                return null;
            }

            ExplainedDealValue tag = new ExplainedDealValue() { Type = src.Type, Value = src.Value };

            return tag;
        }
    }
}
