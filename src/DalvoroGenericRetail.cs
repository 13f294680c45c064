/*
 * Bundles retail settings: paid reserve parameters, a single rate and a rate-per-term array with a
 * switch between them, a lender fee, fordFlex options, flags for advanced items, and odd-days
 * interest settings.
 */
namespace DALVORO.Core
{
    public class DalvoroGenericRetail
    {
        public DalvoroPaidReserveParameters paidReserveParams { get; set; }
        
        public double[] ratePerTerm { get; set; }

        public double singleRate { get; set; }

        public bool useRatePerTerm { get; set; }

        public double lenderFee { get; set; }

        /// <summary>
        /// Nullable, so an unset percent stays null rather than reading as 0.
        /// </summary>
        public double? fordFlexDecreasePct { get; set; }

        public int? fordFlexFirstTerm { get; set; }

        public int[] treatTermAsFordFlex { get; set; }


        public bool excludeBankFeeFromCapCostBasedPaidReserve { get; set; }

        /// <summary>
        /// These advance flags are nullable bools, so each has three states: true, false and unset.
        /// </summary>
        public bool? isTaxAdvanced { get; set; }

        public bool? isWarrantyAdvanced { get; set; }

        public bool? isProcessingFeeAdvanced { get; set; }

        public bool? isLicenseFeeAdvanced { get; set; }

        public bool applyPastMaxAdvanceCheckOnGeneric { get; set; }

        public bool? isCustomFeeAdvanced { get; set; }

        /// <summary>
        /// Null means no day count was supplied, which stays distinct from any real count.
        /// </summary>
        public int? daysPerYearForOddDaysInterest { get; set; }

        public bool oddDaysBasedOnDaysPerMonth { get; set; }
    }
}
