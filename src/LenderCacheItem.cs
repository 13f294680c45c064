/*
 * Caches lender settings: a name plus boolean switches covering acquisition fee handling, advance
 * basis, deposit rate basis, balloon terms and a mileage cap.
 */
namespace DALVORO.Core
{
    public class LenderCacheItem
    {
        public string Name;

        public bool AcquisitionFeeInInceptionAllowed;
        public bool AdvanceOnAdjustedMSRP;
        public bool AcquisitionFeeAdvanced;
        public bool sdpOnUnajustedRate;
        public bool fullBalloonTerm;
        public bool temporaryShift1MonthLessTermBalloon;
        public bool hasNVMileageCap;
    }
}
