/*
 * Collects request settings shared by deal types: customer and warranty data, cash and term lists,
 * paid reserve targets, rebates, custom fees, overrides, and many tax, registration and
 * plate-transfer options. Some members are public fields and others are auto-properties. The
 * parameterless constructor sets nothing, so every member starts at its type's default: 0, false
 * or null. Nullable members therefore let a caller leave a value unset, distinct from zero or
 * false.
 */
namespace DALVORO.Core
{
    using System;

    public class DalvoroRequestCommon
    {
        public DalvoroRequestCommon()
        {
        }

        public DalvoroConstants.ScanTypeEnum scanType { get; set; }

        /// <summary>
        /// A plain int field, so 0 is both the default and a real value.
        /// </summary>
        public int daysToFirstPayment;

        public DalvoroRequestCustomer Customer { get; set; }

        public DalvoroRequestWarranty Warranty { get; set; }

        public bool allowNegativeCash { get; set; }

        public bool useOnlyCaptiveLender { get; set; }

        public double desiredValue { get; set; }

        public double wearcareCharge { get; set; }

        public double wearcareCost { get; set; }

        public double aftermarketAddOn { get; set; }

        public mPencilSpreadTypeEnum mPencilSpreadType { get; set; }

        public double mPencilSpreadValue { get; set; }

        public bool isOnePayOrCash { get; set; }

        /// <summary>
        /// Cash and Term are arrays that stay null until assigned, so a reader must check for null
        /// before indexing or iterating.
        /// </summary>
        public double[] Cash { get; set; }

        public int[] Term { get; set; }

        public bool applyOddDaysInterest { get; set; }

        public Nullable<System.DateTime> registrationDate { get; set; }

        public Nullable<int> safetyRating { get; set; }

        public Nullable<DalvoroConstants.DateRange3Item> registrationFeePeriod { get; set; }

        public RebateContainer Rebate { get; set; }

        public CustomFee[] Fee { get; set; }

        public DalvoroOverride[] Override { get; set; }

        public DalvoroSpreadParticipationOverride[] spreadParticipationOverride { get; set; }

        public Nullable<System.DateTime> registrationExpirationDate { get; set; }

        public DalvoroRateMarkup rateMarkup { get; set; }

        public DalvoroPaymentSchedule paymentSchedule { get; set; }

        /// <summary>
        /// Both paid reserve targets are nullable; unset stays null instead of becoming 0.
        /// </summary>
        public Nullable<double> desiredPaidReserve { get; set; }

        public Nullable<double> desiredPaidReserveRange { get; set; }

        public bool maximizePaidReserve { get; set; }

        public bool dealerIncentiveReducesPrice { get; set; }

        public bool paidReserveReducesPrice { get; set; }

        public bool zeroOutFlatFee { get; set; }

        public bool applyInterestSavedEarlyPayment { get; set; }

        public Nullable<System.DateTime> registrationExpirationTransferDate { get; set; }

        /// <summary>
        /// Members declared without get and set are public fields, so reflection over properties
        /// does not list them.
        /// </summary>
        public bool applyExtraTaxRate;

        public bool applySupplementalTitleFee;

        public double taxExemptAmount { get; set; }

        public bool collectTireFee;

        /// <summary>
        /// This flag and applySupplementalTitleFee are separate fields; nothing here stops both
        /// from being true.
        /// </summary>
        public bool dontApplySupplementalTitleFee;

        public Nullable<int> OriginalYearSold { get; set; }

        public Nullable<double> OriginalPrice { get; set; }

        public Nullable<System.DateTime> firstRegistrationDate { get; set; }

        public bool applyUsedVehicleTaxRegistration { get; set; }

        public bool taxBasedOnPrice { get; set; }

        public bool transferRegistration;

        /// <summary>
        /// Waiving does not clear registrationFee here; the two fields are independent.
        /// </summary>
        public bool waiveRegistrationFee;

        public double registrationFee;

        public DalvoroDollarPercent dealerIncentiveReducesPricePortion { get; set; }

        public double registrationFeeAdjustment;

        public double registrationTransferFeeUsedVehicle;

        /// <summary>
        /// Null until assigned; an unset override leaves no fee entries to read.
        /// </summary>
        public DalvoroRegistrationFeeOverride registrationFeeOverride { get; set; }

        public bool suppTitleFeeBasedOnAdjustedPrice;

        public bool exemptRebateFromTax;

        public bool exemptTradeInFromTax;

        public bool exemptTradeInACVFromTax;

        public bool applyTradeInCreditLimit;

        /// <summary>
        /// A nullable bool with three states: true, false and unset.
        /// </summary>
        public Nullable<bool> applyCAFTaxExempion;

        public bool hasAffidivit;

        public Nullable<bool> applyZeroEmissionTaxExemption;

        public bool taxDeficiency;

        public bool includeDeficiencyInProfit;

        public bool calculateRegistrationFee;

        /// <summary>
        /// Years and months are both nullable, so either can be left unset alone.
        /// </summary>
        public Nullable<int> registrationYears;

        public Nullable<int> registrationMonths;

        public Nullable<bool> registrationIsSeasonal;

        public bool collectLienFeesFromLender;

        public bool registerAsCommercialAndPassengerVehicle;

        public bool registerAsPassengerVehicle;

        public bool registerElectronically;

        public bool enrolledOReGO;

        public bool collectRecreationFee;

        public bool electAlternativeFuelLicensePlate;

        public bool certificateOfOrigin;

        public bool lienWithUCC;

        public bool inProgramArea;

        public bool payRegistrationFeeForTwoMonths;

        public bool excludeWheelTax;

        public Nullable<bool> collectPassportToParksFee;

        public bool hasPlateTransfer;

        /// <summary>
        /// These plate transfer values are nullable and separate from hasPlateTransfer; setting
        /// that flag does not fill them.
        /// </summary>
        public Nullable<double> plateTransferPreviousRegistrationFee;

        public Nullable<int> plateTransferPreviousPeriodInMonths;

        public Nullable<int> plateTransferMonthsPaid;

        public bool hasCompletedPlateTransferApplicationForm;

        public Nullable<double> plateTransferPreviousVehicleMSRP;

        public Nullable<int> plateTransferPreviousVehicleYear;

        public Nullable<int> plateTransferPreviousVehicleRegistrationRemainingMonths;

        /// <summary>
        /// The credit vehicle year, weight and truck values are nullable and independent of this
        /// flag.
        /// </summary>
        public bool hasRegistrationCredit;

        public Nullable<int> registrationCreditVehicleYear;

        public Nullable<int> registrationCreditWeightOrGWR;

        public Nullable<bool> registrationCreditIsTruck;

        public Nullable<int> plateTransferPreviousVehicleWeight;

        public bool plateTransferPreviousVehicleIsTruck;

        /// <summary>
        /// A string field that starts as null, not as an empty string.
        /// </summary>
        public string registrationServiceBranch;

        public bool duplicatePlateFee;

        /// <summary>
        /// Defaults to 0 when not set.
        /// </summary>
        public int signatureCount;
    }
}
