/*
 * Copies a CustomFeeTaxTracker by creating an empty tracker and filling it through AssignFrom; a
 * null source gives null.
 */
namespace DALVORO.Core
{
    public static class CustomFeeTrackerDeepCopy
    {
        public static CustomFeeTaxTracker deepCopy(this CustomFeeTaxTracker src)
        {
            if (src == null)
            {
                return null;
            }

            CustomFeeTaxTracker tag = new CustomFeeTaxTracker();

            tag.AssignFrom(src);

            return tag;
        }
    }
}
