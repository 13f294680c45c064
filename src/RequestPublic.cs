using System;
using System.Linq;

namespace DALVORO.Core
{
    /// <summary>
    /// Lease side of a scan request: tax setups, lender-specific overrides and the flags deciding
    /// how cash, trade, rebates and fees are applied and taxed.
    /// </summary>
    public class DalvoroRequestLease : DalvoroRequestCommon
    {
        public string accountRegions { get; set; }
        public DalvoroRequestTaxLease Tax { get; set; }                   // Also used for renderer
        public DalvoroRequestTaxLease outOfStateTax { get; set; }       // Use for renderer
        public int[] annualMileage { get; set; }                        // Is optional: used for renderer
        public DalvoroRequestFilterLease Filter { get; set; }
        public DalvoroAcquisitionFeeMarkup[] acquisitionFeeMarkup { get; set; }
        public DalvoroGenericLease Generic { get; set; }
        /// <summary>
        /// Percentage of tax exempted, keyed by lender code.
        /// </summary>
        public StringDoubleTuple[] lenderTaxExempt { get; set; } // (Lender code, percentage of tax exempt)
        public DalvoroRateMarkupExLease[] rateMarkupEx { get; set; }
        public DalvoroLenderCalcType[] lenderCalcType { get; set; }

        /* Cap cost reduction settings */
        public DalvoroConstants.CapCostReductionTaxCollectTypeEnum collectCCRRebateOnlyTaxType { get; set; }  // how to collect tax for ccr rebate only
        public DalvoroConstants.CapCostReductionTaxCollectTypeEnum collectCCRRebateTaxType { get; set; }      // how to collect tax for ccr rebate + cash + trade
        public DalvoroConstants.CapCostReductionTaxCollectTypeEnum collectCCRCashTaxType { get; set; }        // how to collect tax for ccr cash
        public DalvoroConstants.CapCostReductionTaxCollectTypeEnum collectCCRTradeTaxType { get; set; }       // how to collect tax for ccr trade
        public bool noCapCostReductionOnOnePay { get; set; }           // no cap reduction on one pays no matter what
        public bool autoMatchInceptionFees { get; set; }               // if specific CCR doesn't meet the inception fee requirement, we leave the called CCR otherwise we smartly match fees
        public bool coverInceptionFeeDeficiencyWithCash { get; set; }       // handle inception fee deficiency by putting additional cash

        public bool taxFullAmountOfRebates { get; set; }               // used by lender #22, if rebate is involved, do not split amount as rebate and ccr; put all rebate amount to ccr
        public bool treatTradeInAsCCR { get; set; }                    // trade in is always applied as cap cost reduction
        public bool tradeCoverFeesAndCashBack { get; set; }            // trade can pay acq fee and cash back, but cannot pay security deposit; clear this option to assign this behavior back
        public bool rebateCanPayTrade { get; set; }                    // legacy attribute: "part option2" that makes rebate to be able to payoff the trade if it applies
        public bool treatRebateAsCCR { get; set; }                     // rebate are applied as cap cost reduction instead of invisible or applicable to pay off trade

        // Cash
        public bool treatCashAsCCR { get; set; }                       // multiterms, cash would be treated as a ccr
        public bool treatCashAsCCRForOnePays { get; set; }                       // multiterms, cash would be treated as a ccr for one pays kind of deeds
        public bool cashCanPayTrade { get; set; }                      // cash can pay trade/lease-pay-off
        public bool canApplyCashRebateToPayOff { get; set; }           // cash/rebate can be applied to pay off
        public bool collectFirstPaymentInCap { get; set; }             // Advance / First Payment
        public bool collectRegistrationFeeInCap { get; set; }          // whether to collect registration fee in cap or not
        public bool collectAcquisitionFeeInInception { get; set; }    // To collect acquisition fee in inception
        public bool applyTaxCreditToPayments { get; set; }             // whether to apply tax credit reimbursement to payment or pnv
        public bool downPaymentIncludedInSalesTax { get; set; }
        public bool exemptNegativeEquityFromTax { get; set; }
        public bool exemptCashFromTax { get; set; }
        public bool supplementalTitleFeeInCap { get; set; }
        public bool taxBankFees { get; set; }
        public bool salesTaxInCap { get; set; }
        public bool includeAcquisitionFeeIntoSupplementalTitleFeeCalc { get; set; }
        public bool surchargeOnCappedDownpaymentTax { get; set; }      // surcharge tax on capped downpayment (cash, trade, rebate)
        public bool taxCappedInterestOnSalesTax { get; set; }          // if tax in cap, also interest capped on sales tax
        public bool personalPropertyTaxInPayment { get; set; }
        public bool taxCostInsteadOfPrice { get; set; }
        public bool noInventoryTaxOnNewVehicle { get; set; }
        public double taxExemptForUseTax { get; set; }
        public bool dontApplyFirstPaymentWaiver { get; set; }
        public bool removeDemoMileageFromAnnualMileage { get; set; }
        public bool collectWasteTireFeeInCap { get; set; }             // from version 612 new fee
        public bool useAPRFormat { get; set; }

        public DalvoroRequestLease() { }
    }

    /// <summary>
    /// Acquisition fee markup applied to the lender with the given code.
    /// </summary>
    public class DalvoroAcquisitionFeeMarkup
    {
        public string lenderCode { get; set; }
        public double Value { get; set; }

        public DalvoroAcquisitionFeeMarkup() { }
    }

    /// <summary>
    /// Paid reserve settings; how Value and Split are read depends on Type.
    /// </summary>
    public class DalvoroPaidReserveParameters
    {
        public DalvoroSpreadParticipationOverrideTypeEnum Type { get; set; }
        public double Value { get; set; }
        public double Split { get; set; }   // for dealerand dealer+markup

        public DalvoroPaidReserveParameters() { }
    }

    /// <summary>
    /// Calc types allowed for the lender with the given code.
    /// </summary>
    public class DalvoroLenderCalcType
    {
        public string lenderCode { get; set; }
        public DalvoroConstants.CalcTypeEnum[] calcType { get; set; }

        public DalvoroLenderCalcType() { }
    }

    /// <summary>
    /// Generic lease program values used when no lender-specific program applies; rates, residuals
    /// and acquisition fees are given per term.
    /// </summary>
    public class DalvoroGenericLease
    {
        public DalvoroTermValue[] Rate { get; set; }
        public DalvoroTermValue[] Residual { get; set; }
        public DalvoroTermValue[] AcquisitionFee { get; set; }

        public DalvoroConstants.CalcTypeEnum calcType { get; set; }
        public int? acquisitionFeeAllTerms { get; set; }        // null = To follow each program's acquisition fee; 
                                                                // -1/not null = inception acquisition fee for all terms. 
                                                                // non-negative integer = give a match term's value.
        public DalvoroPaidReserveParameters paidReserveParams { get; set; }
        public GenericMileage Mileage { get; set; }
        public GenericSecurityDeposit[] securityDeposit { get; set; }
        public GenericAdvance Advance { get; set; }

        public double? CRVMRM { get; set; }
        public bool firstPaymentWaived { get; set; }
        public double? firstPaymentWaivedMaxAmount { get; set; }
        public bool securityDepositWaived { get; set; }
        public double equipmentResidualAdjustment { get; set; }
        public bool equipmentAdjustResidualNotMSRP { get; set; }
        public bool onePay2DigitsAfterCommaMonthlyPayment { get; set; }
        public bool excludeBankFeeFromCapCostBasedPaidReserve { get; set; }
        public DalvoroConstants.PersonalPropertyTaxLenderTypeEnum ppTaxLenderType { get; set; }
        public bool fullTermBalloon { get; set; }

        public DalvoroGenericLease()
        {
        }
    }

    /// <summary>
    /// Top-level scan request; lease, retail, vehicle and trade-in parts are expected to be
    /// present.
    /// </summary>
    public class DalvoroRequest
    {
        /* date & time of the call */
        public DateTime callTimeStampLocalTimeZone { get; set; }
        public string Account { get; set; }
        public DalvoroConstants.LegacyMarketEnum rateMarket { get; set; }
        public DalvoroConstants.LegacyMarketEnum taxMarket { get; set; }
        public DalvoroConstants.LegacyMarketEnum? dealerMarket { get; set; }        // Dealer market could be different from rate/tax market
        public int[] creditScore { get; set; }
        /// <summary>
        /// When set, limits scanning to these credit score ranges out of creditScore.
        /// </summary>
        public int[] bestForCreditScore { get; set; }           // Scan only the credit score ranges specified in this array

        public DalvoroRequestLease Lease { get; set; }            // Not optional
        public DalvoroRequestRetail Retail { get; set; }          // Not optional
        public DalvoroRequestVehicle Vehicle { get; set; }        // Not optional
        public TradeIn[] tradeIn { get; set; }                        // Not optional
        public DalvoroDEBUG DEBUG { get; set; }                         // Switch to force scanner to take a different code path - logging!
        public bool composedFromLegacyRequest { get; set; }               // Old-format request object was composed into a new-format object
        public int[] geoLocation { get; set; }                            // Address/ZIP code location
        /// <summary>
        /// When empty, transaction fees follow geoLocation.
        /// </summary>
        public int[] geoLocationTransactionFee { get; set; }              // Location of transaction fees; default is geolocation; affects System use counties for legacy and tax transaction fees
        public int[] geoLocationTaxDistrict { get; set; }                 // Address/ZIP code for correct tax district when SalesLocationCode is NA
        public DalvoroGaragedInfo garagedInfo { get; set; }
        public DalvoroConstants.ScanModeEnum scanMode { get; set; }
        public bool includeZeroValueRebates { get; set; }
        public DalvoroAltered Altered { get; set; }
    }

    public class DalvoroRequestWarranty
    {
        public double Charge { get; set; }
        public double Cost { get; set; }
        public double MSRP { get; set; }
        public bool ForceSale { get; set; }
    }

    public class DalvoroRateMarkup
    {
        public double APR { get; set; }
        public double Factor { get; set; }
        public bool acceptLowerMaxRate { get; set; }
    }

    public class DalvoroOverride
    {
        public string Name { get; set; }
        public DalvoroConstants.OverrideTypeEnum Type { get; set; }
        public DalvoroTermValue[] Data { get; set; }
        public bool ignoreAPRModifiers { get; set; }
    }

    /// <summary>
    /// A value tied to a term length, used by per-term tables such as rates, residuals and
    /// overrides.
    /// </summary>
    public class DalvoroTermValue
    {
        public int Term { get; set; }
        public double Value { get; set; }
    }

    public class DalvoroGaragedInfo
    {
        public string City { get; set; }
        public DalvoroConstants.USState? State { get; set; }
        /// <summary>
        /// Stays null until the helper has resolved the garaged location's rate.
        /// </summary>
        public double? salesTaxRate { get; set; }       // Garaged tax rate: populated when helper result is fully ready to call the scanner
    }

    public class DalvoroPaymentSchedule
    {
        public DalvoroPaymentScheduleCalcTypeEnum calcType { get; set; }
        public DalvoroPaymentScheduleEnum Type { get; set; }
        public double Fee { get; set; }
        public DalvoroPaymentScheduleOddDaysInterestCalcTypeEnum oddDaysInterestCalcType { get; set; }
    }

    public class DalvoroRateMarkupExCommon
    {
        public DalvoroConstants.SpecialStandardEnum SpecialStandard { get; set; }
        public LenderNameCodeTier[] Lender { get; set; }
    }

    public class DalvoroRateMarkupExLease : DalvoroRateMarkupExCommon
    {
        public DalvoroRateMarkupExTermLease[] Term { get; set; }
    }

    public class DalvoroRateMarkupExRetail : DalvoroRateMarkupExCommon
    {
        public DalvoroRateMarkupExTermRetail[] Term { get; set; }
    }

    public class DalvoroRateMarkupExTermLease
    {
        public int Term { get; set; }
        public double Factor { get; set; }
        public double APR { get; set; }
        public bool acceptLowerMaxRate { get; set; }
    }

    public class DalvoroRateMarkupExTermRetail
    {
        public int Term { get; set; }
        public double APR { get; set; }
        public bool acceptLowerMaxRate { get; set; }
    }

    /// <summary>
    /// Overrides spread participation for matching lenders; maxRateMarkup only applies to the
    /// max-rate-markup type.
    /// </summary>
    public class DalvoroSpreadParticipationOverride
    {
        public DalvoroConstants.SpecialStandardEnum specialStandard { get; set; }
        public LenderNameCodeTier[] Lender { get; set; }
        public DalvoroSpreadParticipationOverrideTypeEnum Type { get; set; }
        public double maxRateMarkup { get; set; } // max rate markup used if accounting type is of "MaxRateMarkup"
        public double Participation { get; set; } // cannot specify alone
    }

    /// <summary>
    /// Inclusive-looking range pair; no ordering between minValue and maxValue is enforced here.
    /// </summary>
    public class DalvoroMinMaxDouble
    {
        public double minValue { get; set; }
        public double maxValue { get; set; }
    }

    public class DalvoroAltered
    {
        public DalvoroPaymentScanAltered paymentScan { get; set; }
    }

    /// <summary>
    /// Altered values applied to a payment scan; desiredPaymentTolerance changes only filtering,
    /// not the scan itself.
    /// </summary>
    public class DalvoroPaymentScanAltered
    {
        public double? Price { get; set; }                          // cap adjustment (vehicle price) / every altered request goes through here
        public double? desiredPaymentTolerance { get; set; }        // only filter differently; scan is not different
    }
    /// <summary>
    /// Debug switches for the scanner; programId limits the programs scanned, overriding
    /// configuration.
    /// </summary>
    public class DalvoroDEBUG
    {
        /* This overrides the "cars" / "leases" config settings, also the falback configuration */
        public int[] programId { get; set; }

        public DalvoroDEBUG() { }
    }
}
