/*
 * Holds cached mileage rule data: residual and end arrays, mileage and MSRP bounds, make-model and
 * lender strings, a group and geo locations. OdometerMileageTuple ties an explanation and a cached
 * item to a handler that takes a tuple, a ScanContext and a Deal. PrequalifiedMileageAdjustment
 * wraps a sequence of cached items.
 */
namespace DALVORO.Core
{
    using System;
    using System.Collections.Generic;

    public class MileageCacheItem
    {
        /// <summary>
        /// Globally Unique Identifier for the MileageCache.
        /// </summary>
        public Guid id = Guid.NewGuid();

        /// <summary>
        /// Elements are nullable so a slot can be empty; the array itself is null until assigned.
        /// </summary>
        public Nullable<double>[] MaxEnd;

        public Nullable<double>[] Residual;

        public int MinAnnualMiles;

        public int MaxAnnualMiles;

        public double MinMSRP;

        public double MaxMSRP;

        public int MinMiles;

        public int MaxMiles;

        public int FreeMiles;

        public int CalcType;

        public string ExcludedMakeModel;

        public string MakeModel;

        public string Lender;

        public string Lender1;

        public string MLender;

        public string Group;

        public double MaxDeduct;

        public int MinEndMiles;

        public int MaxEndMiles;

        public string Year;

        /// <summary>
        /// A plain int, 0 unless set.
        /// </summary>
        public int tempID;

        public List<int> GeoLocation;
    }

    public class OdometerMileageTuple
    {
        public ExplainedOdometerMileageAdjustment Explained;

        /// <summary>
        /// Mileage Element to Echo for DD/HMD
        /// </summary>
        public MileageCacheItem Mileage;

        /// <summary>
        /// Null until set, and invoking it unset throws. It takes an OdometerMileageTuple, so it
        /// can read Explained and Mileage.
        /// </summary>
        public System.Action<OdometerMileageTuple, ScanContext, Deal> Handler;

    }

    public class PrequalifiedMileageAdjustment
    {
        /// <summary>
        /// Any IEnumerable fits here, so a deferred LINQ query assigned to Items runs again on each
        /// enumeration.
        /// </summary>
        public System.Collections.Generic.IEnumerable<MileageCacheItem> Items;
    }
}
