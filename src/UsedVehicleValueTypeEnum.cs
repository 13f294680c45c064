/*
 * Identifies which valuation figure a used vehicle value holds. Values are grouped by source as
 * KBB, NADA and BBK: base values from 1 to 17, mileage adjustments from 18 to 23 and adds from 24
 * to 37.
 */
namespace DALVORO.Core
{
    public enum UsedVehicleValueTypeEnum
    {
        Unknown = 0,

        KBBWholesale = 1,
        KBBRetail = 2,
        KBBPrivatePartyFair = 3,
        KBBPrivatePartyGood = 4,
        KBBPrivatePartyExcellent = 5,

        NADATradeInClean = 6,
        NADATradeInAverage = 7,
        NADATradeInRough = 8,

        NADARetail = 9,

        BBKWholesaleXClean = 10,
        BBKWholesaleClean = 11,
        BBKWholesaleAverage = 12,
        BBKWholesaleRough = 13,

        BBKRetailXClean = 14,
        BBKRetailClean = 15,
        BBKRetailAverage = 16,
        BBKRetailRough = 17,

        /// <summary>
        /// Only BBK mileage adjustments are split by condition. KBB and NADA each have one.
        /// </summary>
        KBBMileageAdjustment = 18,

        NADAMileageAdjustment = 19,
        
        BBKMileageAdjustmentXClean = 20,
        BBKMileageAdjustmentClean = 21,
        BBKMileageAdjustmentAverage = 22,
        BBKMileageAdjustmentRough = 23,

        /// <summary>
        /// The adds follow the base values except the three KBB private party ones. From the NADA
        /// values on, each add is 20 above its base value, for example 6 to 26 and 17 to 37.
        /// </summary>
        KBBAddsWholesale = 24,
        KBBAddsRetail = 25,

        NADAAddsTradeInClean = 26,
        NADAAddsTradeInAverage = 27,
        NADAAddsTradeInRough = 28,

        NADAAddsRetail = 29,

        BBKAddsWholesaleXClean = 30,
        BBKAddsWholesaleClean = 31,
        BBKAddsWholesaleAverage = 32,
        BBKAddsWholesaleRough = 33,

        BBKAddsRetailXClean = 34,
        BBKAddsRetailClean = 35,
        BBKAddsRetailAverage = 36,
        BBKAddsRetailRough = 37,
    }
}
