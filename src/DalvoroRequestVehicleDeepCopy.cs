/*
 * Copies vehicle request data either into an existing object or into a new one. Most fields are
 * assigned directly, while the array members and usedData are rebuilt so the copy gets its own
 * arrays.
 */
using System;
using System.Linq;
namespace DALVORO.Core
{
    public static class DalvoroRequestVehicleDeepCopy
    {
        public static void deepCopy(this DalvoroRequestVehicle src, DalvoroRequestVehicle tag)
        {
            // A null src leaves tag unchanged; when src is not null, tag must be non-null because
            // every following line writes to it.
            if (src == null) return;
            tag.auctionBlockPrice = src.auctionBlockPrice;
            tag.baseMSRP = src.baseMSRP;
            tag.calculatedCostOfAdds = src.calculatedCostOfAdds;
            tag.currentMileage = src.currentMileage;
            // Select(f => f) only builds a new array holding the same elements, so replacing an
            // entry in one array leaves the other untouched.
            tag.Deductions = src.Deductions == null ? null : src.Deductions.Select(f => f).ToArray();
            tag.fairMarketValue = src.fairMarketValue;
            tag.gasGuzzlerValue = src.gasGuzzlerValue;
            tag.id = src.id;
            tag.isCertifiedPreowned = src.isCertifiedPreowned;
            tag.isDomestic = src.isDomestic;
            tag.isLoanOrDemo = src.isLoanOrDemo;
            tag.eligibilityEnrollmentDate = src.eligibilityEnrollmentDate;
            tag.isNew = src.isNew;
            tag.Make = src.Make;
            tag.makeId = src.makeId;
            tag.Model = src.Model;
            tag.MSCode = src.MSCode;
            tag.MSRPDiscount = src.MSRPDiscount;
            tag.Option = src.Option;
            // Each equipment entry is copied by its own deepCopy extension; a null array stays
            // null.
            tag.Equipment = src.Equipment?.Select(f => f.deepCopy()).ToArray();
            tag.totalDealerCost = src.totalDealerCost;
            tag.totalMSRP = src.totalMSRP;
            // Each used value is rebuilt with only Type and Value set.
            tag.usedValue = src.usedValue?.Select(f => new UsedVehicleValue { Type = f.Type, Value = f.Value }).ToArray();
            tag.vehicleCondition = src.vehicleCondition;
            tag.VIN = src.VIN;
            tag.wearcareCharge = src.wearcareCharge;
            tag.wearcareCost = src.wearcareCost;
            tag.Year = src.Year;
            tag.yearDisplay = src.yearDisplay;

            tag.engineType = src.engineType;
            tag.Weight = src.Weight;
            tag.grossVehicleWeightRating = src.grossVehicleWeightRating;
            tag.firstRegistrationDate = src.firstRegistrationDate;
            tag.isDomestic = src.isDomestic;
            tag.isTruck = src.isTruck;
            tag.isSUV = src.isSUV;
            tag.isVAN = src.isVAN;
            tag.isMiniVAN = src.isMiniVAN;
            tag.isCar = src.isCar;

            tag.EPAMPGHwy = src.EPAMPGHwy;
            tag.EPAMPGCity = src.EPAMPGCity;
            tag.EPAMPGAvg = src.EPAMPGAvg;

            tag.Description = src.Description;
            tag.modelNumber = src.modelNumber;
            tag.destinationCharge = src.destinationCharge;
            tag.eligibilityType = src.eligibilityType;
            tag.Bore = src.Bore;
            tag.Cylinders = src.Cylinders;
            tag.maxHP = src.maxHP;
            tag.Displacement = src.Displacement;
            tag.Stroke = src.Stroke;
            tag.electricRange = src.electricRange;
            tag.pickupWeightClass = src.pickupWeightClass;
            // Only bookCode is carried into the new vehicleUsedData, with each entry rebuilt from
            // its book and code; a null usedData or bookCode stays null.
            tag.usedData = src.usedData == null ? null : new vehicleUsedData { bookCode = src.usedData.bookCode?.Select(f => new vehicleBookCode { book = f.book, code = f.code }).ToArray() };
            tag.numberOfWheels = src.numberOfWheels;
            tag.rimSize = src.rimSize;
            tag.wheelBase = src.wheelBase;
            tag.municipalityCode = src.municipalityCode;
        }
        /// <summary>
        /// Returns null for null input, otherwise a new vehicle filled by the overload above.
        /// </summary>
        public static DalvoroRequestVehicle deepCopy(this DalvoroRequestVehicle src)
        {
            if (src == null) return null;
            var ret = new DalvoroRequestVehicle();
            deepCopy(src, ret);
            return ret;
        }
    }
}
