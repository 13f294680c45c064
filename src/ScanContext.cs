/*
 * ScanContext carries the settings for one deal scan: vehicle, lender program, tax, fee and
 * registration inputs, along with delegate hooks that other code can plug in. Its methods turn
 * those settings into values for a Deal: the split of dealer cash between price and profit,
 * payment counts and per-period payments for non-monthly schedules, two ranking indices, and
 * program code and description strings. setPaymentSchedule writes daysInPeriod, periodsInYear and
 * daysToFirstPaymentForPeriod, and getNumberOfScheduledPaymentsForCalc and
 * getNumberOfScheduledPayments read them, so the schedule must be set before payments are counted.
 * Per-term overrides, reject reasons and registration fee overrides are stored here and read back
 * through helper methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core
{
    public class ScanContext
    {
        public int id;
        public DalvoroCallContext mCtx;

        public bool customFeeTrackerKewl;
        public bool IsNew;
        public bool applyUsedVehicleTaxRegistration;
        public bool IsGeneric;
        public bool IsLease;
        public bool IsBalloon; // maxpayment not guaranteed for lease's balloon
        public bool IsSpecial;
        public bool IsOnePayOrCash; // for 1 payment, payment is ignored
        public bool IsPreviousCustomer;
        public bool CertifiedPreownedRequired;
        public bool IsWithChargeBacks;
        public bool IsLicenseFeeAdvanced;

        public DalvoroRequestVehicle Vehicle;
        public string MSCode;
        public int VehicleYear;
        public double BaseMSRP;
        public double MSRP;
        public double Cost;
        public double CostOfAdds;
        public double BaseCost;
        public DalvoroConstants.vehicleOrigin Origin;
        public double desiredPrice;
        public double desiredProfit;
        public double desiredPayment;
        public double desiredPaymentTolerance;
        public double taxExemptAmount;
        public Dictionary<int, double> usedValue; // Tire Fee Calculation
        public DalvoroConstants.vehicleConditionEnum vehicleCondition;
        public DalvoroConstants.CalcTypeEnum calcType;
        public double residualBase;
        public double advanceBase;
        public double FairMarketValue;
        public double AftermarketAddOn;
        public double WeightFee;
        public double GasGuzzler;
        public int Mileage;
        public string LenderCode;
        public string ProgramCode;
        public string CaptiveCode;
        public string ProgramDescription;
        public int MinCreditScore;
        public int MaxCreditScore;
        public double Spread;
        public double Participation;
        public double DealerSplit;
        public bool spreadParticipationOverriden;
        public bool ZeroOutFlatFee;
        public double? _RateMarkup;
        public double? DesiredPaidReserve;
        public double? DesiredPaidReserveRange;  // e.g. if Low is 5% High is 6%, this value =1 (abs)
        public bool MaximizePaidReserve;

        public bool AcceptLowerMaxRate;
        public bool DealerIncentiveReducesPrice;  // use this flag to determine whether the DealerCash will affect the selling price 
        public bool PaidReserveReducesPrice;
        public bool IncludeFlatFeePrograms;
        public bool IncludeCapCostParticipationPrograms;

        public DalvoroConstants.LegacyMarketEnum taxMarket;
        public DalvoroConstants.LegacyMarketEnum rateMarket;
        public DalvoroConstants.LegacyMarketEnum? dealerMarket;

        public double _WarrantyCost;
        public double _WarrantyCharge;
        public double _WarrantyMSRP;
        public bool WarrantyFixed;
        public bool includeWarrantyTaxInSalesTax;
        public double WearcareCharge;
        public double WearcareCost;

        public List<CustomFee> customFee;  // custom fees that are collected from the dealer, taxable by law in certain states
        public double customFeeProfit;
        public CustomFeeTaxTracker customFeeTracker;

        public List<CustomFee> customFeeOriginal;
        public CustomFeeTaxTracker customFeeTrackerOriginal;

        public Action<ScanContext> prepareOutOfStateScanContext;

        public DateTime? ExpirationDate;
        public DateTime? startDate;
        public string bulletinNumber;
        public string bulletinCode;
        public HashSet<string> Tier;

        /// <summary>
        /// Days to the first payment after any adjustment, kept apart from the per-period default
        /// below, which setPaymentSchedule overwrites.
        /// </summary>
        public int adjustedDaysToFirstPayment;
        /// <summary>
        /// The monthly defaults in this group are changed only by setPaymentSchedule, and only for
        /// a non-monthly schedule. A later call with a null or Monthly schedule leaves whatever
        /// values an earlier call wrote.
        /// </summary>
        public int daysToFirstPaymentForPeriod = 30;
        public int DaysToFirstPayment;  // to calc (simple) interest foregone

        public int daysInPeriod = 30;  // initial value
        public int periodsInYear = 12; // initial value
        /// <summary>
        /// Day-count basis for odd-days interest, separate from daysInPeriod, which a yearly
        /// schedule can set to 360 or 365.
        /// </summary>
        public int daysPerYearForOddDaysInterest = 360;

        public bool applyOddDaysInterest; // new feature for new york to calc odd days for the first payment
        public bool applyInterestSavedEarlyPayment;  // those who paid down day 3 after purchase will not incur simple interest

        public double TaxableCapCostChargesTaxInCapCost;

        public Action<ScanContext, Deal> precheckDeal;
        public Action<ScanContext, Deal> postcheckDeal;
        public Action<ScanContext> checkCapCostCharges;
        public Action<ScanContext, IEnumerable<CustomFee>> populateContextWithMarketSpecificProperties;
        public Func<ScanContext, Deal, bool> calcRegistrationFee;
        public Action<ScanContext> precalcStaticTransactionFee;
        public Action<ScanContext, Deal> precalcTermTransactionFee;
        public Func<ScanContext, bool> precalculationCheck;
        public Func<ScanContext, DalvoroVehicleRegistration> getDalvoroVehicleRegistration;
        public Func<ScanContext, Deal, TaxAndFeeItem, string> unwrapTaxItem;
        public HashSet<int> GeoLocation;
        public HashSet<int> geoLocationTransactionFee;
        public HashSet<int> geoLocationTaxDistrict;

        public RebateCriteria rebateCriteria;

        public double DocumentationFee;
        public DalvoroPaymentSchedule paymentSchedule;

        public bool HasAdvancePolicy;

        public bool AdvanceCappedByMaxFinanced;

        public bool allowNegativeCash;

        public DalvoroMinMaxDouble minMaxPayment;

        /// <summary>
        /// Read by getIncentiveReducesPrice. Null means all dealer cash reduces price; a Percent
        /// value is a fraction, so 1 means 100%.
        /// </summary>
        public DalvoroDollarPercent dealerIncentiveReducesPricePortion;

        public double? fordFlexDecreasePct;
        public int? fordFlexFirstTerm;
        public int[] treatTermAsFordFlex;

        public bool fordFlexOnly;
        public int[] fordFlexOnlyTerm;

        // Tax
        public bool ApplyExtraTaxRate;
        public bool CollectTireFee;

        // Registration
        public double RegistrationFee;
        public double RegistrationFeeAdjustment;
        public bool WaiveRegistrationFee;

        public bool DontApplySupplementalTitleFee;
        public bool ApplySupplementalTitleFee;

        public bool SuppTitleFeeBasedOnAdjustedPrice;
        public bool RebateIsTaxExempt;
        public bool ExemptTradeInFromTax;
        public bool ExemptTradeInACVFromTax;
        public bool TaxBasedOnPrice;
        public bool taxBasedOnAdjPrice;
        public bool exemptFeesFromPrivilageTax;
        public bool applyPrivilegeTaxToFees;
        public bool applyPrivilegeTaxToServiceContracts;
        public bool applyVITTaxToFandICustomFee;
        public bool excludeBankFeeFromCapCostBasedPaidReserve;
        public bool? dontCollectSalesTax;

        public double CityTaxRate;
        public double CountyTaxRate;
        public double RTATaxRate;  // 10% tax on base registration fee in TN
        // Specific market has city tax replaced by the RTA tax (ie. TN), so the following flag is used to control whether the tax breakdown
        // will be generated with the RTA tax or the city tax portion. Note that 2 iterations of TaxAndFee will asit be generated to cover
        //  both scenarios. (currently only in TN).
        public bool ignoreRTATaxinMunicipalityTaxBreakdown;
        public bool ignoreRTATaxinFullDetails;

        public double RTDTaxRate;

        public double CATTaxRate;
        public double StateFee;
        public double StateTaxRate;
        public double SingleArticleTaxRate;
        public double SingleArticleTaxCap;
        public DalvoroConstants.SingleArticleTaxMethod SingleArticleTaxMethod;
        public double LocalBusinessTaxRate;
        public double StateAftermarketTaxRate;
        public double LocalAftermarketTaxRate;
        public double LocalBusinessAftermarketTaxRate;
        public DalvoroConstants.RoundingStrategy docStampRoundingStrategy;
        public DalvoroConstants.MonthlyUseTaxExemptionStrategy monthlyUseTaxExemptionStrategy;
        public double? specialSalesUseTaxRate;

        public double? WarrantyTaxRate;
        public double bpolTaxRate;
        public bool applyTradeInBPOLTaxCredit;

        // VA BANDO tax
        public double bandoTaxRate;

        public double InventoryTaxRate;
        public double wholesaleTaxRate;

        public double stateFlatTaxValue;
        public double cityFlatTaxValue;
        public double countyFlatTaxValue;

        public double? cityTaxBaseCap;
        public double? countyTaxBaseCap;
        public double? stateTaxBaseCap;
        public double? PSTTAXRate;
        public double GSTTaxRate;
        public bool? PSTTaxableByGST;
        public PSTRate[] priceRateRegular;
        public PSTRate[] priceRateZEV;
        //--- Federal Air Conditioner Excise Tax
        public bool? collectFederalAirConditionerExciseTax;
        //--- Fuel Inefficient Tax
        public bool? collectFuelInefficientExciseTax;
        public double? registrationServiceCharge;
        public double millRate;
        public double MinimumTaxCharge;
        public bool HasAffidivit;
        public bool? applyZeroEmissionTaxExemption;
        public bool? ApplyCAFTaxExempion;
        public bool applyTradeInCreditLimit;
        public Action<ScanContext, Deal> calcTradeInTaxExemptLimit;
        // Indicating that there was a tax deficiency on the deal already, and we will only calculate the tax that's currently collected
        // Note that this has the reverse effect as ZeroTaxes is set.
        public bool TaxDeficiency;
        public bool includeDeficiencyInProfit;

        // TaxRegions
        public int? taxRegionID;
        public int? taxDistrictID;
        public bool applyCATTaxToRebate;

        // Registration
        public DateTime? registrationDate;
        public DateTime? registrationExpirationDate;
        public int? safetyRating;
        public DalvoroConstants.DateRange3Item? registrationFeePeriod;
        public DateTime? registrationDateTransferExpiration; // Plate Transfer License Expiration date

        public bool calculateRegistrationFee;
        public bool? taxRegistrationFee;
        public int? registrationYears;
        public int? registrationMonths;
        public bool? registrationIsSeasonal;
        public bool collectLienFeesFromLender;
        //--- Add License fee in TN. 
        public bool registerAsCommercialAndPassengerVehicle;
        public bool registerAsPassengerVehicle;
        public bool registerElectronically;
        public bool enrolledOReGO; // TX
        public bool collectRecreationFee;
        public bool electAletrnativeFuelLicensePlate;
        public bool certificateOfOrigin;
        public bool lienWithUCC;


        public bool inProgramArea;

        public bool payRegistrationFeeForTwoMonths;   // MN 
        public bool hasPlateTransfer;
        public double? plateTransferPreviousRegistrationFee;
        public int? plateTransferPreviousPeriodInMonths;
        public int? plateTransferMonthsPaid;
        public int signatureCount;
        public bool hasCompletedPlateTransferApplicationForm;
        public double? plateTransferPreviousVehicleMSRP;

        //--- for MN only -- Transfer Fee
        public int? plateTransferPreviousVehicleYear;
        public int? plateTransferPreviousVehicleRemainingMonths;

        public bool excludeWheelTax;
        public bool excludePropertyTaxInRegistrationFee;
        public bool? collectPassportToParkFee;

        public bool hasRegistrationCredit;
        public int? registrationCreditVehicleYear;
        public int? registrationCreditWeightOrGWR;
        public bool? registrationCreditIsTruck;
        public int? plateTransferPreviousVehicleWeight;
        public bool plateTransferPreviousVehicleIsTruck;
        public bool duplicatePlateFee;
        public bool collectRTATaxInRegistrationFee;
        public bool collectBandOTaxInCustomFees;

        public DalvoroRegistrationFeeOverride registrationFeeOverride;
        public DalvoroConstants.USState? garagedState;

        public DateTime? customerDateOfBirth;
        public string customerLastName;
        public bool? customerIsSenior;
        public TaxAndFee taxAndFee;
        public TaxAndFee taxAndFeeOutOfState;

        /// <summary>
        /// Override types keyed by term. Key 0 holds overrides that getOverride merges into every
        /// term.
        /// </summary>
        public Dictionary<int, HashSet<DalvoroConstants.OverrideTypeEnum>> elOverride;
        /// <summary>
        /// Created on first use by addReject; it stays null until a reject is recorded.
        /// </summary>
        public List<string> elReject;

        public double weightFeeWithin2years;
        public double weightFeeOlder2years;
        public double registractionfee1Year;
        public double registractionfee2Year;
        public string registrationFeeName;
        /// <summary>
        /// assignRegistrationFeeDataFrom shares this reference with the source context instead of
        /// copying it, so entries added through either context are seen by both.
        /// </summary>
        public SortedList<double, double> registrationFeeCached;
        public SortedList<double, double[]> vehicleLicenseFeeCached;
        public SortedList<double, (double, double, double, double)> lateFeeCached;
        public int? OriginalYearSold;
        public double? OriginalPrice;
        public bool isFlatValue;

        public List<object> simpleCache;
        public string registrationServiceBranch;

        /// <summary>
        /// Defaults to the static breakdown routine; a market can assign a different delegate.
        /// </summary>
        public Action<TaxAndFee, ScanContext, Deal> TaxAndFeebreakDownToMunicipalityTaxPortions = TaxAndFeeCalcAndMunicipalityBreakdown.TaxAndFeebreakDownToMunicipalityTaxPortions;

        /// <summary>
        /// Starts as Accept unless other code changes it.
        /// </summary>
        public CriteriaRetailQualifyType qualifyType = CriteriaRetailQualifyType.Accept;

        /// <summary>
        /// The portion of deal.DealerCash that lowers the price. getIncentiveIncreasesProfit gives
        /// the rest to profit, so the two always sum to DealerCash.
        /// </summary>
        public double getIncentiveReducesPrice(Deal deal)
        {
            // This function returns the portion of the DealerCash that can be applied into price reduction: the rest would be applied to profit (set on 3/25/2022.

            if (!this.DealerIncentiveReducesPrice)
                return 0;

            // No portion configured: the full dealer cash reduces the price.
            if (dealerIncentiveReducesPricePortion == null)
                return deal.DealerCash;

            // This runs before the zero check, so a 100% share returns DealerCash unchanged,
            // whatever its value.
            if ((dealerIncentiveReducesPricePortion.Type == DalvoroConstants.DollarPercentEnum.Percent) && (dealerIncentiveReducesPricePortion.Value == 1))  // 100% to price reduction
                return deal.DealerCash;


            if (deal.DealerCash == 0)
                return 0;


            // A dollar portion acts as a cap. With DealerCash 1200 and Value 500 the result is
            // 500; with DealerCash 300 it is 300.
            if (dealerIncentiveReducesPricePortion.Type == DalvoroConstants.DollarPercentEnum.Dollar)
                return Math.Min(deal.DealerCash, dealerIncentiveReducesPricePortion.Value);

            // A percent portion is a fraction of dealer cash: 1200 × 0.25 = 300.
            return deal.DealerCash * dealerIncentiveReducesPricePortion.Value;
        }

        public double getIncentiveIncreasesProfit(Deal deal)
        {
            // The complement of getIncentiveReducesPrice. With 1200 dealer cash and 300 toward
            // price, 900 goes to profit; when the flag is off, all 1200 goes to profit.
            return deal.DealerCash - this.getIncentiveReducesPrice(deal);
        }

        /// <summary>
        /// The schedule is stored even when it is null. Period values change only for BiWeekly,
        /// Weekly and Yearly; any other type keeps the current values.
        /// </summary>
        public virtual void setPaymentSchedule(DalvoroPaymentSchedule schedule)
        {
            this.paymentSchedule = schedule;
            if (schedule == null || schedule.Type == DalvoroPaymentScheduleEnum.Monthly) return;

            // UsePeriodPayment counts true calendar periods: 26 bi-weekly or 52 weekly payments a
            // year.
            if (schedule.calcType == DalvoroPaymentScheduleCalcTypeEnum.UsePeriodPayment)
            {
                switch (schedule.Type)
                {
                    case DalvoroPaymentScheduleEnum.BiWeekly:
                        this.daysInPeriod = 14;
                        this.periodsInYear = 26;
                        this.daysToFirstPaymentForPeriod = 14;
                        break;
                    case DalvoroPaymentScheduleEnum.Weekly:
                        this.daysInPeriod = 7;
                        this.periodsInYear = 52;
                        this.daysToFirstPaymentForPeriod = 7;
                        break;
                    case DalvoroPaymentScheduleEnum.Yearly:
                        this.daysInPeriod = 360;
                        this.periodsInYear = 1;
                        this.daysToFirstPaymentForPeriod = 365;
                        break;
                    default:
                        break;
                } // End of switch
            }
            else
            {
                // Without UsePeriodPayment, months are split evenly: bi-weekly becomes 24 periods
                // of 15 days and weekly becomes 48 periods of 7 days. These match the term×2 and
                // term×4 counts in getNumberOfScheduledPayments.
                switch (schedule.Type)
                {
                    case DalvoroPaymentScheduleEnum.BiWeekly:
                        this.daysInPeriod = 15;
                        this.periodsInYear = 24;
                        this.daysToFirstPaymentForPeriod = 15;
                        break;
                    case DalvoroPaymentScheduleEnum.Weekly:
                        this.daysInPeriod = 7;
                        this.periodsInYear = 48;
                        this.daysToFirstPaymentForPeriod = 7;
                        break;
                    // Yearly has one period a year.
                    case DalvoroPaymentScheduleEnum.Yearly:
                        // This branch uses a 365-day period, while the UsePeriodPayment branch
                        // above uses 360. Both use 365 days to the first payment.
                        this.daysInPeriod = 365;
                        this.periodsInYear = 1;
                        this.daysToFirstPaymentForPeriod = 365;	// same as period in days
                        break;
                    default:
                        break;
                } // End of switch
            }
        }

        /// <summary>
        /// Per-period payment for retail schedules. Leases, a null or Monthly schedule, and
        /// UsePeriodPayment return the payment unchanged; only the remaining case adds the schedule
        /// fee, so a payment of 200 with Fee 2 gives 202.
        /// </summary>
        public virtual double calcScheduledPayment(Deal deal, double payment)
        {
            if (this.IsLease)
                return payment;

            if (this.paymentSchedule == null || this.paymentSchedule.Type == DalvoroPaymentScheduleEnum.Monthly)
                return payment;

            if (this.paymentSchedule.calcType == DalvoroPaymentScheduleCalcTypeEnum.UsePeriodPayment)
                return payment;
            else
                return payment + this.paymentSchedule.Fee;
        }

        /// <summary>
        /// Payment count for calculation. It ignores calcType and always scales by periodsInYear,
        /// so setPaymentSchedule must have run. Leases keep the monthly term.
        /// </summary>
        public int getNumberOfScheduledPaymentsForCalc(int termInMonths)
        {
            if (this.paymentSchedule == null || this.paymentSchedule.Type == DalvoroPaymentScheduleEnum.Monthly)
                return termInMonths;

            if (this.IsLease)
                return termInMonths;

            // Rounded up to whole payments. With 60 months bi-weekly under UsePeriodPayment, 60/12
            // × 26 = 130; with 62 months weekly, 5.1667 × 52 = 268.67, which becomes 269.
            return Convert.ToInt32(Math.Ceiling(((double)termInMonths / 12) * this.periodsInYear));
        }

        /// <summary>
        /// Unlike the Calc variant, this has no lease check, and without UsePeriodPayment it counts
        /// from fixed multiples of the term.
        /// </summary>
        public int getNumberOfScheduledPayments(int termInMonths)
        {
            if ((this.paymentSchedule == null) || (this.paymentSchedule.Type == DalvoroPaymentScheduleEnum.Monthly))
                return termInMonths;

            if (this.paymentSchedule.calcType == DalvoroPaymentScheduleCalcTypeEnum.UsePeriodPayment)
            {
                // Same rounded-up scaling as getNumberOfScheduledPaymentsForCalc: 66 months at 26
                // periods a year gives 5.5 × 26 = 143.
                return Convert.ToInt32(Math.Ceiling(((double)termInMonths / 12) * this.periodsInYear));
            }

            switch (this.paymentSchedule.Type)
            {
                case DalvoroPaymentScheduleEnum.Weekly:
                    return termInMonths * 4;
                case DalvoroPaymentScheduleEnum.BiWeekly:
                    return termInMonths * 2;
                case DalvoroPaymentScheduleEnum.Yearly:
                    // Whole years plus one for any leftover months: 30 months gives 2 + 1 = 3
                    // yearly payments, and 24 months gives 2.
                    var fullYears = (termInMonths / 12);
                    var partYear = termInMonths % 12 == 0 ? 0 : 1;
                    return fullYears + partYear;
                default:
                    return termInMonths;
            }

        }

        /// <summary>
        /// Appends the reason without checking for duplicates, so the same text can appear more
        /// than once.
        /// </summary>
        public void addReject(string description)
        {
            if (this.elReject == null) this.elReject = new List<string>();

            this.elReject.Add(description);
        }

        /// <summary>
        /// True when any limit flag or strong rejection is set, or when no rate was obtained. The
        /// context argument is not read.
        /// </summary>
        public static bool isPastSomething(ScanContext sctx, Deal deal)
        {
            return deal.PastWarranty || deal.PastDownpayment || deal.PastMaxAdvance || deal.PastPaidReserve || deal.PastMaxMiles || deal.RejectedStrong || deal.FailedToObtainRate;
        }

        /// <summary>
        /// Same test as isPastSomething, except that FailedToObtainRate is left out, so a deal with
        /// no rate does not count here.
        /// </summary>
        public static bool highOrderByRejected(ScanContext sctx, Deal deal)
        {
            return deal.PastWarranty || deal.PastDownpayment || deal.PastMaxAdvance || deal.PastPaidReserve || deal.PastMaxMiles || deal.RejectedStrong;
        }

        /// <summary>
        /// Payment value index. The base is MSRP for new vehicles and deal.Price otherwise. The
        /// result is (1 − (monthly + cash/term) / base × 10) × 100 + base / (monthly × term +
        /// cash), rounded to 2 decimals. It is 0 when the base, the term or the monthly payment is
        /// 0.
        /// </summary>
        public static double calcPVI(ScanContext sctx, Deal deal)
        {
            var monthlyPayment = 0d;

            if (sctx.IsNew)
            {
                if ((sctx.MSRP == 0) || (deal.Term == 0))
                    return 0;
                else
                {
                    // For one-pay or cash deals, the single payment is spread evenly over the term
                    // to get a monthly figure. Example: MSRP 30000, payment 500, term 36, cash
                    // 1800 gives 550/30000×10 = 0.1833, so 81.67 + 30000/19800 = 1.52, about
                    // 83.18.
                    monthlyPayment = sctx.IsOnePayOrCash ? deal.MonthlyOrOnePayPayment / deal.Term : deal.MonthlyOrOnePayPayment;
                    if (monthlyPayment == 0) return 0;
                    return Math.Round(((1 - ((monthlyPayment + deal.Cash / deal.Term) / sctx.MSRP * 10)) * 100) + (sctx.MSRP / (monthlyPayment * deal.Term + deal.Cash)), 2);
                }
            }
            else
            {
                if ((deal.Price == 0) || (deal.Term == 0))
                    return 0;
                else
                {
                    monthlyPayment = sctx.IsOnePayOrCash ? deal.MonthlyOrOnePayPayment / deal.Term : deal.MonthlyOrOnePayPayment;
                    if (monthlyPayment == 0) return 0;
                    return Math.Round(((1 - ((monthlyPayment + deal.Cash / deal.Term) / deal.Price * 10)) * 100) + (deal.Price / (monthlyPayment * deal.Term + deal.Cash)), 2);
                }
            }
        }

        /// <summary>
        /// Profit index: (base + Profit − Spread × Term) × 10 / base. The base is MSRP for new
        /// vehicles and Cost otherwise, and the result is 0 when the base is 0. Example: MSRP
        /// 30000, profit 1500, spread 10, term 36 gives 31140 × 10 / 30000 = 10.38.
        /// </summary>
        public static double calcPPI(ScanContext sctx, Deal deal)
        {
            if (sctx.IsNew)
            {
                if (sctx.MSRP == 0)
                    return 0;
                else
                {
                    return (sctx.MSRP + deal.Profit - (deal.Spread * deal.Term)) * 10 / sctx.MSRP;
                }
            }
            else
            {
                if (sctx.Cost == 0)
                    return 0;
                else
                {
                    return (sctx.Cost + deal.Profit - (deal.Spread * deal.Term)) * 10 / sctx.Cost;
                }
            }

        }

        /// <summary>
        /// A null markup and a markup of zero both count as not marked up.
        /// </summary>
        public virtual bool RateIsMarkedup(Deal deal)
        {
            return ((deal.rateMarkup != null) && (deal.rateMarkup.Value != 0));
        }

        /// <summary>
        /// Resets the deal's warranty charge and cost to the context-level starting values.
        /// </summary>
        public static void setInitialWarranty(ScanContext sctx, Deal deal)
        {
            deal.WarrantyCharge = sctx._WarrantyCharge;
            deal.WarrantyCost = sctx._WarrantyCost;
        }

        /// <summary>
        /// Retail cash deals get a fixed code, and non-generic programs return the configured code.
        /// Generic programs build T + two-digit term + C + the first four characters of cash
        /// formatted to at least four digits. Term 60 with cash 2500 gives T60C2500, cash 12500
        /// gives T60C1250, and cash 250.6 rounds to T60C0251.
        /// </summary>
        public static string getLenderCode(ScanContext sctx, Deal deal)
        {
            if (sctx.IsOnePayOrCash && !deal.IsLease)
                return "CASH";

            if (!sctx.IsGeneric)
                return sctx.LenderCode;

            return ("T" + deal.Term.ToString("00") + "C" + deal.Cash.ToString("0000").Substring(0, 4));
        }

        /// <summary>
        /// Same rules as getLenderCode, with its own cash label. For generic programs it builds the
        /// identical synthetic code.
        /// </summary>
        public static string getProgramCode(ScanContext sctx, Deal deal)
        {
            if (sctx.IsOnePayOrCash && !deal.IsLease)
                return "Cash Deal";

            if (!sctx.IsGeneric)
                return sctx.ProgramCode;

            return ("T" + deal.Term.ToString("00") + "C" + deal.Cash.ToString("0000").Substring(0, 4));
        }

        /// <summary>
        /// For generic programs the text starts with the synthetic code and a colon, which
        /// composeProgramDescription later strips. The down payment shown is OutOfPocketCash for
        /// leases and CapCostReduction otherwise.
        /// </summary>
        public static string getProgramDescription(ScanContext sctx, Deal deal)
        {
            if (sctx.IsOnePayOrCash && !deal.IsLease)
                return "Retail Cash Deal";

            if (!sctx.IsGeneric)
                return sctx.ProgramDescription;

            return string.Format("{0}: Term: {1}, Down Payment: {2}, Interest Rate: {3}",
                getProgramCode(sctx, deal),
                deal.Term,
                sctx.IsLease ? deal.OutOfPocketCash : deal.CapCostReduction,
                DalvoroPrimitive.torate(deal.SellRate, sctx, false));
        }

        public static string composeProgramCode(ScanContext sctx, Deal deal)
        {
            var p = getProgramCode(sctx, deal);
            // The tilde suffix is added only when the code is non-empty and the security deposit
            // reports a suffix character. For example, T60C2500 with suffix 3 becomes T60C2500~3.
            if (!string.IsNullOrEmpty(p) && (deal.securityDeposit != null) && (deal.securityDeposit.lastSuffixChar().HasValue))
            {
                return string.Format("{0}~{1}", p, deal.securityDeposit?.lastSuffixChar());
            }

            return p;
        }

        // the old program description actually contains program code within it.  We need to strip it out.
        public static string composeProgramDescription(ScanContext sctx, Deal deal, bool includeProgramCode = true)
        {
            // An empty configured description returns null before anything is built, even for
            // generic programs, whose text does not come from this field.
            if (string.IsNullOrEmpty(sctx.ProgramDescription))
                return null;

            var result = getProgramDescription(sctx, deal);
            // Only text up to the first colon is removed. A generic text starting with T60C2500:
            // keeps Term: 60, Down Payment:... with its later colons.
            if (result.Contains(':'))
            {
                result = result.Remove(0, result.IndexOf(':') + 1).TrimStart();
            }

            var lastSuffixChar = deal.securityDeposit?.lastSuffixChar();
            // A suffix character outside the table leaves the word empty, and the text still gets
            // the Sec. Dep. ending.
            if (lastSuffixChar.HasValue)
            {
                var suffix = "";
                switch (lastSuffixChar)
                {
                    case '1': suffix = "One"; break;
                    case '2': suffix = "Two"; break;
                    case '3': suffix = "Three"; break;
                    case '4': suffix = "Four"; break;
                    case '5': suffix = "Five"; break;
                    case '6': suffix = "Six"; break;
                    case '7': suffix = "Seven"; break;
                    case '8': suffix = "Eight"; break;
                    case '9': suffix = "Nine"; break;
                    case 'X': suffix = "Ten"; break;
                    case 'Z': suffix = "Zero"; break;
                    default: break;
                }

                result = result + " - " + suffix + " Sec. Dep.";
            }

            // The prefix uses the configured ProgramCode, not the generic synthetic code, followed
            // by the deposit suffix character. The market enum name always ends the result.
            var prefix = (includeProgramCode && !string.IsNullOrEmpty(sctx.ProgramCode)) ? $"{sctx.ProgramCode}{deal.securityDeposit?.lastSuffixChar()} : " : "";
            return $"{prefix}{result} - {sctx.rateMarket}";
        }

        /// <summary>
        /// Copies registration fee data from another context, and does nothing when src is null.
        /// The tax-and-fee part goes through TaxAndFeeDeepCopy.copy with the existing taxAndFee as
        /// target, limited to registration fee items; a null source set clears ours. Only
        /// registrationFeeCached is shared; the license fee and late fee caches are not copied.
        /// </summary>
        public void assignRegistrationFeeDataFrom(ScanContext src, bool? isAdvanced = null)
        {
            if (src == null) return;
            this.taxAndFee = src.taxAndFee == null ? null : TaxAndFeeDeepCopy.copy(src.taxAndFee, this.taxAndFee, TaxAndFeeTypeEnum.registrationFee, isAdvanced);
            this.RegistrationFee = src.RegistrationFee;
            this.WeightFee = src.WeightFee;

            this.weightFeeWithin2years = src.weightFeeWithin2years;
            this.weightFeeOlder2years = src.weightFeeOlder2years;
            this.registractionfee1Year = src.registractionfee1Year;
            this.registractionfee2Year = src.registractionfee2Year;
            this.registrationFeeName = src.registrationFeeName;
            this.isFlatValue = src.isFlatValue;
            this.registrationFeeCached = src.registrationFeeCached; // must share cache

        }

        public void setOverride(int Term, DalvoroConstants.OverrideTypeEnum overrideType)
        {
            if (this.elOverride == null)
                this.elOverride = new Dictionary<int, HashSet<DalvoroConstants.OverrideTypeEnum>>();

            // Term 0 is the key that getOverride applies to all terms.
            var desc = this.elOverride.GetOrAdd(Term);
            if (!desc.Contains(overrideType))
                desc.Add(overrideType);
        }

        public bool isOverridden(int Term, DalvoroConstants.OverrideTypeEnum type)
        {
            // Includes overrides stored under term 0, so a type set for all terms reports true for
            // any term.
            var overrides = this.getOverride(Term);
            if (overrides == null)
                return false;

            return overrides.Any(f => f == type);
        }

        public IEnumerable<DalvoroConstants.OverrideTypeEnum> getOverride(int Term)
        {
            HashSet<DalvoroConstants.OverrideTypeEnum> desc = null;
            if (this.elOverride == null) return null;
            // Merges the term's set with the term-0 set. When the term has its own set, the merge
            // writes the term-0 entries into that stored set, and they stay there afterwards.
            this.elOverride.TryGetValue(Term, out desc);
            this.elOverride.TryGetValue(0, out var allTermDescs);
            if (allTermDescs != null)
            {
                if (desc == null) desc = new HashSet<DalvoroConstants.OverrideTypeEnum>();
                foreach (var item in allTermDescs)
                {
                    if (!desc.Contains(item))
                        desc.Add(item);
                }
            }

            // Returns null, never an empty set, when nothing applies, so callers can rely on a
            // null check.
            if ((desc == null) || (!desc.Any())) return null;

            return desc;
        }

        /// <summary>
        /// Virtual so a derived context can count payments differently; the base count is the deal
        /// term.
        /// </summary>
        public virtual int getNumberOfMonthlyPayments(Deal deal)
        {
            return deal.Term;
        }

        public bool registrationFeeRemoved(string regFeeDescription)
        {
            // Without an override nothing is removed. With removeAllFees every description counts
            // as removed; otherwise it needs a case-insensitive description match on an entry
            // flagged for removal, and a null Fee list gives false.
            if (this.registrationFeeOverride != null)
            {
                if (this.registrationFeeOverride.removeAllFees)
                {
                    return true;
                }

                return this.registrationFeeOverride.Fee?.Any(f => string.Compare(f.Description, regFeeDescription, true) == 0 && f.removeIfDescriptionMatch) ?? false;
            }

            return false;
        }

        /// <summary>
        /// Each input tuple gains a fifth item: false for supplied fees and true for fees added by
        /// the override. Without an override, null input stays null. plateFeeInOverride is true
        /// only when an added fee has isPlateFee; replaced fees never change it.
        /// </summary>
        public IEnumerable<Tuple<string, double, string, byte, bool>> overrideRegistrationFee(IEnumerable<Tuple<string, double, string, byte>> regFees, out bool plateFeeInOverride)
        {
            plateFeeInOverride = false;

            if (this.registrationFeeOverride == null)
            {
                return regFees?.Select(f => Tuple.Create(f.Item1, f.Item2, f.Item3, f.Item4, false));
            }

            // A null input becomes an empty list, so override fees can still be added to it.
            var result = regFees?.Select(f => Tuple.Create(f.Item1, f.Item2, f.Item3, f.Item4, false)).ToList() ?? new List<Tuple<string, double, string, byte, bool>>();

            if (this.registrationFeeOverride.removeAllFees)
            {
                // After clearing, no override entry can match, so each entry not flagged for
                // removal is appended as a new fee.
                result.Clear();
            }

            //--- Cases: 
            //   1. The IsPlateFee flags provided, appropriate modifications to s1 will be done.
            //   2. Flags not provided, the fees being replaced must already have plate fee flags so we replace the plate fee flags appropriately.
            if (this.registrationFeeOverride.Fee != null)
            {
                bool platefeeinoverridelocal = false;
                this.registrationFeeOverride.Fee.ToList().ForEach(f =>
                {
                    // The case-insensitive match takes only the first fee with that description;
                    // later duplicates are left alone.
                    var s1 = result.FirstOrDefault(z => string.Compare(z.Item1, f.Description, true) == 0);
                    if (s1 != null)
                    {
                        if (f.removeIfDescriptionMatch)
                        {
                            result.Remove(s1);
                        }
                        else
                        {
                            // The replacement keeps the matched fee's third, fourth and fifth
                            // items and takes only the new description and value.
                            var s2 = new Tuple<string, double, string, byte, bool>(f.Description, f.Value, s1.Item3, s1.Item4, s1.Item5);
                            // The new tuple is inserted at the old one's index before the old one
                            // is removed, so the fee keeps its place in the list.
                            result.Insert(result.IndexOf(s1), s2);
                            result.Remove(s1);
                        }
                    }
                    else
                    {
                        if (!f.removeIfDescriptionMatch)
                        {
                            platefeeinoverridelocal |= f.isPlateFee;
                            // An unmatched fee that is not a removal is appended with a null third
                            // item, 0 for the fourth and true as the added flag. An unmatched
                            // removal is ignored.
                            result.Add(new Tuple<string, double, string, byte, bool>(f.Description, f.Value, null, 0, true));
                        }
                    }
                });

                plateFeeInOverride = platefeeinoverridelocal;
            }

            // An empty result becomes null, matching the no-override path when the input is null.
            if (!result.Any())
                return null;

            return result;
        }

        /// <summary>
        /// Only the city, county and state rates are checked. RTA, RTD, CAT and flat tax values do
        /// not count.
        /// </summary>
        public bool municipalityTaxRatePresent()
        {
            return this.CityTaxRate != 0 || this.CountyTaxRate != 0 || this.StateTaxRate != 0;
        }

        /// <summary>
        /// Leaves every field at its default apart from those with initializers: the monthly period
        /// values, the breakdown delegate and the Accept qualify type.
        /// </summary>
        public ScanContext()
        {
        }
    }
}
