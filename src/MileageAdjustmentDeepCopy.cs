/*
 * Four extension methods copy mileage-related objects, and each returns null for a null source.
 * The odometer, residual and tuple copies assign every field directly into a new instance. The
 * prequalified copy rebuilds its Items list with new MileageCacheItem objects and fresh
 * GeoLocation, MaxEnd and Residual collections.
 */
using System.Linq;
namespace DALVORO.Core
{
    public static class ExplainedOdometerMileageAdjustmentDeepCopy
    {
        /// <summary>
        /// Copies the four fields into a new instance. Two copies of the same source are equal
        /// field by field but are separate objects.
        /// </summary>
        public static ExplainedOdometerMileageAdjustment deepCopy(this ExplainedOdometerMileageAdjustment src)
        {
            if (src == null) { return null; }
            return new ExplainedOdometerMileageAdjustment
            {
                adjValue = src.adjValue,
                Explanation = src.Explanation,
                Miles = src.Miles,
                perMile = src.perMile
            };
        }
    }

    public static class ExplainedResidualMileageAdjustmentDeepCopy
    {
        /// <summary>
        /// Copies adjPct, adjValue, baseResidual and Explanation into a new instance. No field goes
        /// through a nested deepCopy.
        /// </summary>
        public static ExplainedResidualMileageAdjustment deepCopy(this ExplainedResidualMileageAdjustment src)
        {
            if (src == null) { return null; }
            return new ExplainedResidualMileageAdjustment {
                adjPct = src.adjPct,
                adjValue = src.adjValue,
                baseResidual = src.baseResidual,
                Explanation = src.Explanation
            };
            
        }
    }

    public static class OdometerMilegeTupleDeepCopy
    {
        public static OdometerMileageTuple deepCopy(this OdometerMileageTuple src)
        {
            if (src == null) { return null; }


            // Explained and Handler are assigned as they stand rather than passed through a
            // deepCopy helper.
            return new OdometerMileageTuple() {
                Explained = src.Explained,          
                Handler = src.Handler,
                Mileage = src.Mileage

            };
        }
    }
    public static class PrequalifiedMileageAdjustmentDeepCopy
    {
        /// <summary>
        /// Returns null for a null source. A null Items stays null; otherwise Items becomes a new
        /// list. GeoLocation, MaxEnd and Residual get new collections, so element edits in the copy
        /// stay local.
        /// </summary>
        public static PrequalifiedMileageAdjustment deepCopy(this PrequalifiedMileageAdjustment src)
        {
            if (src == null) { return null; }
            // Only Items is set on tgt. Any other member of PrequalifiedMileageAdjustment keeps
            // the value its constructor gives it.
            PrequalifiedMileageAdjustment tgt = new PrequalifiedMileageAdjustment();

            // Each MileageCacheItem is rebuilt field by field. GeoLocation stays a List<int>,
            // while MaxEnd and Residual go through a List<double?> and back to arrays. For
            // example, a MaxEnd of [0.5, null] becomes a new array [0.5, null] with the null
            // element kept. ToList makes Items a List even if the source held another kind of
            // collection.
            tgt.Items = src.Items == null ? null : src.Items.Select(f => new MileageCacheItem
                {
                    id = f.id,
                    CalcType = f.CalcType,
                    ExcludedMakeModel = f.ExcludedMakeModel,
                    FreeMiles = f.FreeMiles,
                    GeoLocation = f.GeoLocation == null ? null : new System.Collections.Generic.List<int>(f.GeoLocation),
                    Group = f.Group,
                    Lender = f.Lender,
                    Lender1 = f.Lender1,
                    MakeModel = f.MakeModel,
                    MaxAnnualMiles = f.MaxAnnualMiles,
                    MaxDeduct = f.MaxDeduct,
                    MaxEnd = f.MaxEnd==null ? null : new System.Collections.Generic.List<double?>(f.MaxEnd).ToArray(),
                    MaxEndMiles = f.MaxEndMiles,
                    MaxMiles = f.MaxMiles,
                    MaxMSRP = f.MaxMSRP,
                    MinAnnualMiles = f.MinAnnualMiles,
                    MinEndMiles = f.MinEndMiles,
                    MinMiles = f.MinMiles,
                    MinMSRP = f.MinMSRP,
                    MLender = f.MLender,
                    Residual = f.Residual==null ? null : new System.Collections.Generic.List<double?>(f.Residual).ToArray(),
                    tempID = f.tempID,
                    Year = f.Year
                }).ToList();

            return tgt;
        }
    }
}
