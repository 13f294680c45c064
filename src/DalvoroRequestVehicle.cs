/*
 * Describes a vehicle on a request: identity, make and model, body-type flags, year and mileage,
 * prices and costs, eligibility, equipment and deductions, used values, engine and fuel data,
 * weights and wheel sizes. getCostOfAdds totals the Cost of the Equipment entries each time it is
 * called. calculatedCostOfAdds is a plain field, and nothing here keeps it in step with that
 * total.
 */
using System;

namespace DALVORO.Core
{
    using MarketScan.Rebates;
    using System.Linq;
    public class DalvoroRequestVehicle
    {
        /// <summary>
        /// Nullable, so no value stays distinct from 0.
        /// </summary>
        public double? gasGuzzlerValue { get; set; }

        public int id { get; set; }

        public int makeId { get; set; }

        public bool isNew { get; set; }

        public string MSCode { get; set; }

        public string Make { get; set; }

        public string Model { get; set; }

        public string Description { get; set; }

        public string modelNumber { get; set; }

        public bool isDomestic { get; set; }

        /// <summary>
        /// Each body-type flag is nullable and can be true, false or unknown; nothing here makes
        /// them mutually exclusive.
        /// </summary>
        public bool? isTruck { get; set; }

        public bool? isSUV { get; set; }

        public bool? isVAN { get; set; }

        public bool? isMiniVAN { get; set; }

        public bool? isCar { get; set; }

        public int Year { get; set; }

        public string yearDisplay { get; set; }

        public int currentMileage { get; set; }

        /// <summary>
        /// A stored field, not computed; it holds whatever a caller assigns and defaults to 0.
        /// </summary>
        public double calculatedCostOfAdds;
        public double destinationCharge { get; set; }

        public double wearcareCharge { get; set; }

        public double wearcareCost { get; set; }

        public double baseMSRP { get; set; }

        public double totalMSRP { get; set; }

        public double MSRPDiscount { get; set; }

        public double totalDealerCost { get; set; }

        public double fairMarketValue { get; set; }

        public double auctionBlockPrice { get; set; }

        public bool isLoanOrDemo { get; set; }

        public MSISVehicleEligibilityEnum eligibilityType { get; set; }

        public Nullable<System.DateTime> eligibilityEnrollmentDate { get; set; }

        public string VIN { get; set; }

        public string Option { get; set; }

        public Nullable<int> Weight { get; set; }

        public Nullable<int> grossVehicleWeightRating { get; set; }

        public bool isCertifiedPreowned { get; set; }

        /// <summary>
        /// Null until assigned; getCostOfAdds treats null as a total of 0.
        /// </summary>
        public DalvoroVehicleAdd[] Equipment { get; set; }

        public DalvoroConstants.AddDeductionEnum[] Deductions { get; set; }

        public UsedVehicleValue[] usedValue { get; set; }

        public DalvoroConstants.vehicleConditionEnum vehicleCondition { get; set; }

        public VehicleEngineTypeEnum engineType { get; set; }

        public Nullable<double> EPAMPGHwy { get; set; }

        public Nullable<double> EPAMPGCity { get; set; }

        public Nullable<double> EPAMPGAvg { get; set; }

        public Nullable<double> Bore { get; set; }

        public Nullable<int> Cylinders { get; set; }

        public Nullable<int> maxHP { get; set; }

        public Nullable<double> Displacement { get; set; }

        public Nullable<double> Stroke { get; set; }

        public Nullable<System.DateTime> firstRegistrationDate { get; set; }

        /// <summary>
        /// A plain int, so 0 is both the default and a real range.
        /// </summary>
        public int electricRange { get; set; }

        public Nullable<int> pickupWeightClass { get; set; }


        public vehicleUsedData usedData { get; set; }

        public Nullable<int> numberOfWheels { get; set; }

        /// <summary>
        /// Rim size and wheel base are nullable decimals, unlike the double engine measures above.
        /// </summary>
        public Nullable<decimal> rimSize { get; set; }

        public Nullable<decimal> wheelBase { get; set; }

        public string municipalityCode { get; set; }
        /// <summary>
        /// Sums only Cost, not Price, over Equipment and returns 0 when Equipment is null or empty.
        /// For example, adds costing 250 and 1200 give 1450. A null entry inside the array raises
        /// NullReferenceException.
        /// </summary>
        public double getCostOfAdds()
        {
            return Equipment?.Sum(f => f.Cost) ?? 0;
        }
    }
    /// <summary>
    /// One equipment add with both a Cost and a Price; getCostOfAdds reads only Cost.
    /// </summary>
    public class DalvoroVehicleAdd
    {
        public int id { get; set; }



        public double Cost { get; set; }



        public double Price { get; set; }



        public string Name { get; set; }



        public bool Factory { get; set; }
    }
}
