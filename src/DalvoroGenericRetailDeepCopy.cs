/*
 * Produces a fresh DalvoroGenericRetail whose paid reserve parameters and ratePerTerm and
 * treatTermAsFordFlex arrays are newly allocated, with the scalar settings assigned directly, so
 * the result can be edited independently of the source.
 */
using System.Linq;
using System.Collections.Generic;

namespace DALVORO.Core
{
    public static class DalvoroGenericRetailDeepCopy
    {
        /// <summary>
        /// A null input returns null. Otherwise each array is cloned by copying it into a List and
        /// back out with ToArray. For example, ratePerTerm {4.9, 5.9} becomes a separate
        /// two-element array with the same values, while a null array stays null.
        /// </summary>
        public static DalvoroGenericRetail deepCopy(this DalvoroGenericRetail src)
        {
            if (src == null) return null;
            return new DalvoroGenericRetail()
            {
                paidReserveParams = src.paidReserveParams != null ? new DalvoroPaidReserveParameters {
                    Split = src.paidReserveParams.Split,
                    Type = src.paidReserveParams.Type,
                    Value = src.paidReserveParams.Value
                } : null,
                lenderFee = src.lenderFee,
                ratePerTerm = src.ratePerTerm != null ? new List<double>(src.ratePerTerm).ToArray() : null,
                singleRate = src.singleRate,
                useRatePerTerm = src.useRatePerTerm,
                fordFlexDecreasePct = src.fordFlexDecreasePct,
                fordFlexFirstTerm = src.fordFlexFirstTerm,
                excludeBankFeeFromCapCostBasedPaidReserve = src.excludeBankFeeFromCapCostBasedPaidReserve,
                isCustomFeeAdvanced = src.isCustomFeeAdvanced,
                isLicenseFeeAdvanced = src.isLicenseFeeAdvanced,
                isProcessingFeeAdvanced = src.isProcessingFeeAdvanced,
                isTaxAdvanced = src.isTaxAdvanced,
                isWarrantyAdvanced = src.isWarrantyAdvanced,
                applyPastMaxAdvanceCheckOnGeneric = src.applyPastMaxAdvanceCheckOnGeneric,
                treatTermAsFordFlex = src.treatTermAsFordFlex != null ? new List<int>(src.treatTermAsFordFlex).ToArray() : null,
                daysPerYearForOddDaysInterest = src.daysPerYearForOddDaysInterest,
                oddDaysBasedOnDaysPerMonth = src.oddDaysBasedOnDaysPerMonth,
            };
        }
    }
}
