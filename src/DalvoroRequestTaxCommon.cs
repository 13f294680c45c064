/*
 * Holds tax settings as public fields: rates, flat values, caps, strategy enums, collect and
 * exempt switches, and two PST price-rate tables. Every double starts at 0 and every bool at
 * false. Nullable members start at null, so only they can tell an unset value apart from zero or
 * false.
 */
namespace DALVORO.Core
{
    /// <summary>
    /// Standard Tax Options for both MisDeal and Retail Deals
    /// </summary>
    public class DalvoroRequestTaxCommon
    {


        public double salesTaxRate;

        public double cityTaxRate;

        public double countyTaxRate;

        public double stateFlatTaxValue;

        public double cityFlatTaxValue;

        public double countyFlatTaxValue;

        public double rtaTaxRate;

        /// <summary>
        /// The three RTA switches are independent; nothing here ties applyRTATax to either ignore
        /// flag.
        /// </summary>
        public bool ignoreRTATaxinMunicipalityTaxBreakdown;

        public bool applyRTATax;

        public bool ignoreRTATaxinFullDetails;

        public double rtdTaxRate;

        public double stateFee;

        public double stateTaxRate;

        public double singleArticleTaxRate;

        /// <summary>
        /// A plain double, so 0 is both the default and a possible cap value.
        /// </summary>
        public double singleArticleTaxCap;

        public DalvoroConstants.SingleArticleTaxMethod singleArticleTaxMethod;

        public double stateBusinessTaxRate;

        public double localBusinessTaxRate;

        public double stateAftermarketTaxRate;

        public double localAftermarketTaxRate;

        public double localBusinessAftermarketTaxRate;

        public double inventoryTaxRate;

        public double minimumTaxCharge;

        /// <summary>
        /// Nullable ids; null means no region or district was chosen.
        /// </summary>
        public int? taxRegionID;

        public int? taxDistrictID;

        public DalvoroConstants.RoundingStrategy docStampRoundingStrategy;

        public DalvoroConstants.MonthlyUseTaxExemptionStrategy monthlyUseTaxExemptionStrategy;

        public double catTaxRate;

        /// <summary>
        /// These nullable rates keep an unset rate distinct from a rate of 0.
        /// </summary>
        public double? specialSalesUseTaxRate;

        public double? warrantyTaxRate;

        public bool includeWarrantyTaxInSalesTax;

        public double bpolTaxRate;

        public bool collectBPOLTaxInCap;

        public bool applyTradeInBPOLTaxCredit;

        public bool exemptUsedVehiclesFromSalesTax;

        /// <summary>
        /// Three states: true, false and unset.
        /// </summary>
        public bool? taxRegistrationFee;

        public bool exemptAftermarketProductFromSalesTax;

        public bool includeOutOfStateTaxInSalesTax;

        public bool applyCATTaxToRebate;

        public bool taxBasedOnAdjPrice;

        public bool exemptFeesFromPrivilegeTax;

        public bool applyPrivilegeTaxToFees;

        public bool applyPrivilegeTaxToServiceContracts;

        public bool applyVITTaxToFandICustomFee;

        /// <summary>
        /// Each cap is nullable, so no cap (null) stays distinct from a cap of 0.
        /// </summary>
        public double? cityTaxBaseCap;

        public double? countyTaxBaseCap;

        public double? stateTaxBaseCap;

        public bool collectRTATaxInRegistrationFee;

        public bool? dontCollectSalesTax;

        public double bandoTaxRate;

        public bool collectBandOTaxInCustomFees;

        public bool collectBandOTaxInCap;

        public double millRate;

        public double wholesaleTaxRate;

        public bool collectWholesaleTaxInCap;

        /// <summary>
        /// PSTTAXRate is nullable while GSTTaxRate is not, so only the former can be left unset.
        /// </summary>
        public double? PSTTAXRate;

        public double GSTTaxRate;

        public bool? PSTTaxableByGST;

        /// <summary>
        /// Arrays of PSTRate rows, null until assigned; the regular and ZEV tables are kept apart.
        /// </summary>
        public PSTRate[] priceRateRegular;

        public PSTRate[] priceRateZEV;

        /// <summary>
        /// Both excise switches and the service charge are nullable, so each may be left unset.
        /// </summary>
        public bool? collectFederalAirConditionerExciseTax;

        public bool? collectFuelInefficientExciseTax;

        public double? registrationServiceCharge;
    }
}
