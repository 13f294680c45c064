using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core {
    /// <summary>
    /// Advanced Residual Add item
    /// </summary>
	public class ResidualizedAdvancedAdd {
        /// <summary>
        /// The Residual/Advance item for Factory Advances
        /// </summary>
		public ResidualAdvance Factory = new ResidualAdvance();
        /// <summary>
        /// The Residual/Advance item for Non Factory Advances
        /// </summary>
		public ResidualAdvance NonFactory = new ResidualAdvance();
	}
    /// <summary>
	/// The array element response of Residual/Advance
	/// </summary>
	/// <seealso cref="T:System.Object"/>
    public class ResidualAdvance {
        /// <summary>
        /// effective residual percent
        /// </summary>
		public double Residual;
        /// <summary>
        /// reduced advance percent
        /// </summary>
		public double Advance;
    }

    /// <summary>
    /// Mutable 2-Double Tuple with properies
    /// </summary>
	public class DoubleDoubleTuple {
        /// <summary>
        /// The first Double value
        /// </summary>
        /// <value></value>
		public double Val1 { get; set; }
        /// <summary>
        /// The second Double value
        /// </summary>
        /// <value></value>
        public double Val2 { get; set; }
    }

    /// <summary>
    /// Mutable 1-Int 1-Double Tuple with properies
    /// </summary>
	public class IntDoubleTuple {
        /// <summary>
        /// Get or set the first integer value
        /// </summary>
        /// <value></value>
        public int intValue { get; set; }
        /// <summary>
        /// Get or set the second double value
        /// </summary>
        /// <value></value>
        public double doubleValue { get; set; }
    }

    /// <summary>
    /// Mutable 1-String 1-Double Tuple with properies
    /// </summary>
	public class StringDoubleTuple {
        /// <summary>
        /// Gets or sets the first string value
        /// </summary>
        /// <value>string</value>
        public string stringValue { get; set; }
        /// <summary>
        /// Gets or sets the second double value
        /// </summary>
        /// <value>double</value>
        public double doubleValue { get; set; }
    }

    /// <summary>
    /// Deal class
    /// </summary>
    public class Deal {
        /// <summary>
        /// Is it a dummy deal?
        /// </summary>
        public bool IsDummyStub;
        /// <summary>
        /// Is it a lease?
        /// </summary>
        public bool IsLease;
        /// <summary>
        /// Should we use ceiling on downpayment tax?
        /// </summary>
        public bool useCeilingOnDownpaymentTax;
        /// <summary>
        /// Is this deal rate locked?
        /// </summary>
        public bool rateLocked;
        /// <summary>
        /// The rate collection by term.
        /// </summary>
        public SortedList<decimal, double?[]> Rate;
        /// <summary>
        /// The rate markup
        /// </summary>
        public double? rateMarkup;
        /// <summary>
        /// Should we accept lower max rate?
        /// </summary>
        public bool acceptLowerMaxRate;
        /// <summary>
        /// the security deposit item
        /// </summary>
        public SecurityDepositItem securityDeposit;
        /// <summary>
        /// The payment in the state of security deposit
        /// </summary>
        public double? paymentForSecurityDeposit;
        /// <summary>
        /// Is there upfront sales tax?
        /// </summary>
        public bool IsUpfrontSalesTax;
        /// <summary>
        /// Is there Paid reserve in CapCostParticipation?
        /// </summary>
        public bool PaidReserveIsCapCostParticipation;

        /// <summary>
        /// adjusted MSRP
        /// </summary>
        public double AdjustedMSRP;
        /// <summary>
        /// the cash index
        /// </summary>
        public int CashIndex;
        /// <summary>
        /// actual cash after adjustments
        /// </summary>
        public double Cash;
        /// <summary>
        /// Out of Pocket cash
        /// </summary>
        /// <remarks>
        /// only tradeInCCRTaxExemption can cause ooc
        /// </remarks>
        public double OutOfPocketCash;
        /// <summary>
        /// the original cash before adjustments
        /// </summary>
        public double? OriginalCash;
        /// <summary>
        /// cash applied to inception fee deficiency
        /// </summary>
        public double cashAppliedToInceptionFeeDeficiency;
        /// <summary>
        /// The ccr rebate only
        /// </summary>
        public double CCRRebateOnly;
        /// <summary>
        /// Tax for CCR Rebate Only
        /// </summary>
        public double CCRTaxOnRebateOnly;
        /// <summary>
        /// non-ccr rebates
        /// </summary>
        public double NonCCRRebate;
        /// <summary>
        /// Dealer cash
        /// </summary>
        public double DealerCash;
        /// <summary>
        /// buy rate
        public double BuyRate;
        /// <summary>
        /// Original Buy Rate
        /// </summary>
        public double OriginalBuyRate;
        /// <summary>
        /// sell rate
        public double SellRate;

        /// <summary>
        /// inception fees
        /// </summary>
        public double InceptionFees;
        /// <summary>
        /// Inception Fees that rolled to Cap Cost
        /// </summary>
        public double InceptionFeesRolledToCapCost;
        /// <summary>
        /// Net Cap Cost
        /// </summary>
        public double NetCapCost;
        /// <summary>
        /// The original price
        /// </summary>
        public double OriginalPrice;
        /// <summary>
        /// The price
        /// </summary>
        public double Price;
        /// <summary>
        /// Are the buys ate locked?
        /// </summary>
        public bool buysellRatesLocked;

        /// <summary>
        /// warranty top
        /// </summary>
        public double WarrantyTop;
        /// <summary>
        /// warrant cost
        /// </summary>
        public double WarrantyCost;
        /// <summary>
        /// warranty charge
        /// </summary>
        public double WarrantyCharge;
        /// <summary>
        /// The warranty MSR
        /// </summary>
        public double WarrantyMSRP;
        /// <summary>
        /// Warranty tax in fees
        /// </summary>
        public double WarrantyTaxInFees;
        /// <summary>
        /// Warranty Tax in Cap
        /// </summary>
        public double WarrantyTaxInCap;

        /// <summary>
        /// trade in item. Null if no trade-in
        /// </summary>
        public TradeIn tradeIn;

        /// <summary>
        /// trade equity
        /// </summary>
        public double TradeEquity;
        /// <summary>
        /// remaining negative trade equity
        /// </summary>
        public double RemainingNegativeTradeEquity;
        /// <summary>
        /// Trade In CCR Tax Exempt Amount
        /// </summary>
        public double TradeInCCRTaxExemptAmount;
        /// <summary>
        /// Trade in sales tax exempt amount
        /// </summary>
        public double tradeInSalesTaxExemptAmount;
        /// <summary>
        /// Trade in Tax Savings (applied to sales tax only)
        /// </summary>
        public double tradeInTaxSavings;
        /// <summary>
        /// Trade in tax exempt limit (equals to vt (vehicle total tax) * 1/2 or rx (regional tax) in Virginia)
        /// </summary>
        public double? tradeInTaxExemptLimit;
        /// <summary>
        /// trade allowance
        /// </summary>
        public double? tradeAllowance;
        /// <summary>
        /// trade actual cash value
        /// </summary>
        public double? tradeACV;
        /// <summary>
        /// trade payoff
        /// </summary>
        public double? tradePayoff;

        /// <summary>
        /// the original residual before adjustments
        /// </summary>
        public double OriginalResidual;
        /// <summary>
        /// Add/Deduction Residual Adjustment
        /// </summary>
        public double AddDeductionResidualAdjustment;
        /// <summary>
        /// Program & Dollar Rebate Residual Adjustment
        /// </summary>
        public double SETFLikeResidualAdjustment;
        /// <summary>
        /// base residual value
        /// </summary>
        public double BaseResidual;
        /// <summary>
        /// the original delta of baseResidual and residual
        /// </summary>
        public double originalBaseResidualDelta;
        /// <summary>
        /// actual residual after adjustments
        /// </summary>
        public double Residual;
        /// <summary>
        /// residual before high mileage adjustment
        /// </summary>
        public double ResidualBeforeHighMileageAdjustment;
        /// <summary>
        /// Deficiency
        /// </summary>
        public double Deficiency;

        /// <summary>
        /// Cash deficiency
        /// </summary>
        public double CashDeficiency;

        /// <summary>
        /// the lender criteria residual adjustment
        /// </summary>
        public LenderCriteriaResidualAdjustmentItem criteriaResidualAdjustmentItem;
        /// <summary>
        /// the lender criteria residual adjustment value
        /// </summary>
        public double criteriaResidualAdjustment;
        /// <summary>
        /// the mrm residual adjustment
        /// </summary>
        public LenderCriteriaResidualAdjustmentItem mrmResidualAdjustmentItem;
        /// <summary>
        /// the mrm residual adjustment value
        /// </summary>
        public double mrmResidualAdjustment;

        /// <summary>
        /// The deficiency in profit
        /// </summary>
        public double deficiencyInProfit;

        /// <summary>
        /// Annual mileage
        /// </summary>

        public int AnnualMileage;
        /// <summary>
        /// Original Annual mileage
        /// </summary>

        public int OriginalAnnualMileage;

        /// <summary>
        /// Waste Tire Fee
        /// </summary>
        public double WasteTireFee;
        /// <summary>
        /// Registration Fee
        /// </summary>
        public double RegistrationFee;
        /// <summary>
        /// Muncicipal Registration Fee
        /// </summary>
        public double MunicipalityRegistrationFee;

        /// <summary>
        /// Sales Tax + Excise Tax in CCR
        /// </summary>
        public double TaxInCapCost;
        /// <summary>
        /// Taxes inside Cap Cost, Includes Rebates, CCR and negative trade equity
        /// </summary>
        /// <remarks>
        /// This is the computed tax after Sales + Excise Taxes Rates are applied to the
        /// <see cref="Deal.TaxBase"/>.
        /// This is not necessarily the correct tax, there may be a ceiling on the total tax
        /// in the cap cost based on the <see cref="Deal.tradeInTaxExemptLimit"/>.
        /// </remarks>
        public double TaxInInception;

        /// <summary>
        /// Other Taxes in the Cap Cost
        /// </summary>
        public double OtherTaxInCap;
        /// <summary>
        /// Other Taxes in Fees
        /// </summary>
        public double OtherTaxInFees;
        /// <summary>
        /// Municipality Tax in the Cap Cost
        /// </summary>
        public double MunicipalityTaxInCapCost;
        /// <summary>
        /// Municipality Tax in the Inception
        /// </summary>
        public double MunicipalityTaxInInception;
        /// <summary>
        /// Out Of State Tax in the Cap Cost
        /// </summary>
        public double OutOfStateTaxInCapCost;
        /// <summary>
        /// Out Of State Tax in the Inception
        /// </summary>
        public double OutOfStateTaxInInception;
        /// <summary>
        /// Charges without their Tax in the CCR
        /// </summary>
        public double ChargesWithoutTaxCapCost;
        /// <summary>
        /// Tax on Charges in the CCR
        /// </summary>
        public double TaxOnChargesCapCost;
        /// <summary>
        /// Tax on Charges in the CCR unrounded
        /// </summary>        
        public double taxOnChargesCapCostUnrounded;
        /// <summary>
        /// Charges without their Tax in Fees, not applicable to lease
        /// </summary>
        public double ChargesWithoutTaxInception;
        /// <summary>
        /// Tax on Charges in Fees, not applicable to lease
        /// </summary>
        public double TaxOnChargesInception;

        /// <summary>
        /// Tax items for both GST and PST, used for provinces
        /// </summary>
        public List<TaxPartsItem> leaseTaxPartsBreakDown;

        /// <summary>
        /// Base Security Deposit
        /// </summary>
        public double baseSecurityDeposit;
        /// <summary>
        /// Security Deposit
        /// </summary>
        public double SecurityDeposit;
        /// <summary>
        /// Security Deposit Rate Adjustment
        /// </summary>
		public double securityDepositRateAdjustment;

        /// <summary>
        /// Acquisition Fee
        /// </summary>
        public double AcquisitionFee;
        /// <summary>
        /// Acquisition Fee mark up
        /// </summary>
        public double AcquisitionFeeMarkUp;
        /// <summary>
        /// Acquisition Fee Cap Cost
        /// </summary>
        public double AcquisitionFeeCapCost;
        /// <summary>
        /// Acquisition Fee Inception
        /// </summary>
        public double AcquisitionFeeInception;
        /// <summary>
        /// Acquisiton Fee Tax
        /// </summary>
        public double acquisitionFeeTax;

        /// <summary>
        /// the maximum cap cost
        /// </summary>
		public double? MaxCapCost;
        /// <summary>
        /// Capitalized Cost Reduction (CCRR+Surplus)
        /// </summary>
        public double CapCostReduction;
        /// <summary>
        /// Capitalized Cost Reduction (CCRR+Surplus) Sales Tax
        /// </summary>
        public double CapCostReductionTax;

        /// <summary>
        /// the lease term
        /// </summary>
        public int Term;

        /// <summary>
        /// Deal holds one priced result for a term, and the fields below are filled during pricing.
        /// </summary>
        public int termMultiplier;

        /// <summary>
        /// The Base Monthly Payment
        /// </summary>
        public double BasePayment;
        /// <summary>
        /// The Taxable Base Monthly Payment
        /// </summary>
        public double TaxableBasePayment;
        /// <summary>
        /// The Monthly Payment
        /// </summary>
        public double Payment;

        /// <summary>
        /// Is this Ford Flex?
        /// </summary>
        public bool isFordFlex;
        /// <summary>
        /// The first payment amount for Ford Flex system.
        /// </summary>
        public double? fordFlexFirstPayment;
        /// <summary>
        /// The last payment amount for Ford Flex system.
        /// </summary>
        public double? fordFlexLastPayment;

        /// <summary>
        /// Markup on vehicle
        /// </summary>
        public double VehicleMarkup;
        /// <summary>
        /// Markup on warranty
        /// </summary>
        public double WarrantyMarkup;

        /// <summary>
        /// Dealer Profit
        /// </summary>
        public double Profit;

        /// <summary>
        /// First Payment paid by the dealer.
        /// </summary>
        public double FirstPaymentPaidByDealer;

        /// <summary>
        /// Payment
        /// </summary>
        public double MonthlyOrOnePayBasePayment;
        /// <summary>
        /// A monthly OR One Payment
        /// </summary>
        public double MonthlyOrOnePayPayment;
        /// <summary>
        /// One Pay Payment
        /// </summary>
        public double OnePayPayment;

        /// <summary>
        /// Tax UTS, a monthly OR One Payment
        /// </summary>
        public double MonthlyOrOnePayUseTax;
        /// <summary>
        /// Tax UTS, a monthly OR One Payment
        /// </summary>
        public double MonthlyOrOnePayExtraUseTax;
        /// <summary>
        /// the tax on personal property
        /// </summary>
        public double MonthlyOrOnePayPropertyTax;
        /// <summary>
        /// Number of Payments
        /// </summary>
        public int numberOfPayments;
        /// <summary>
        /// number of payments used for calculation.
        /// This is smaller than numberOfPayments due to the oneoff needs.
        /// </summary>
        public int numberOfPaymentsForCalc;

        /// <summary>
        /// One Pay Rebate Reduction
        /// </summary>
        public double OnePayRebateReduction;
        /// <summary>
        /// One Pay Trade Equity Reduction
        /// </summary>
        public double OnePayTradeEquityReduction;

        /// <summary>
        /// Waived Payment Portion of Security Deposit
        /// </summary>
        public double WaivedPayment;
        /// <summary>
        /// Use Tax on the Payment
        /// </summary>
        public double UseTax;
        /// <summary>
        /// Use Tax Rate on the Payment
        /// </summary>
        public double UseTaxRate;
        /// <summary>
        /// Use Tax Rate on the Payment for a special number of payments
        /// </summary>
        public double? specialSalesUseTaxRate;
        /// <summary>
        /// Use Tax Rate on the Payment for a special number of payments
        /// </summary>
        public int numberOfSpecialUseTaxRatePayments;
        /// <summary>
        /// Extra Use Tax Rate on Payment
        /// </summary>
        public double ExtraUseTaxRate;
        /// <summary>
        /// Extra Use Tax on Payment
        /// </summary>
        public double ExtraUseTax;
        /// <summary>
        /// UTS Exemption
        /// </summary>
        public double TotalUseTaxExemption;

        /// <summary>
        /// Indicate if the deal has payment schedule
        /// </summary>
        public bool HasPaymentSchedule;

        /// <summary>
        /// Sales Tax (including License State Specific Sales Tax) + Excise Tax in CCR
        /// </summary>
        public double SalesTaxInCap;
        /// <summary>
        /// Sales Tax (including License State Specific Sales Tax) + Excise Tax in Fees
        /// </summary>
        public double SalesTaxInInception;

        /// <summary>
        /// RTA Tax for Illinois
        /// </summary>
        public double RTATaxInCap;
        /// <summary>
        /// The Illinois RTA tax collected in the inception, paired with RTATaxInCap.
        /// </summary>
        public double RTATaxInInception;
        /// <summary>
        /// BPOL Tax for Maryland
        /// </summary>
        public double bpolTaxInCap;
        /// <summary>
        /// The BPOL figures are split into cap and inception parts, each in-state and out-of-state.
        /// </summary>
        public double bpolTaxInInception;
        public double bpolTaxOutOfStateInCap;
        public double bpolTaxOutOfStateInInception;
        /// <summary>
        /// BANDO Tax
        /// </summary>
        public double bandoTaxRate;
        /// <summary>
        /// The BANDO amounts split the same way; bandoTaxRate above is the rate they share.
        /// </summary>
        public double bandoTaxInCap;
        public double bandoTaxInInception;
        public double bandoTaxOutOfStateInCap;
        /// <summary>
        /// CAT Tax for Hawaii
        /// </summary>
        public double catTaxInCap;
        /// <summary>
        /// The Hawaii CAT tax collected in the inception, paired with catTaxInCap.
        /// </summary>
        public double catTaxInInception;
        /// <summary>
        /// Wholesale Tax for Georgia
        /// </summary>
        public double wholesaleTaxInCap;
        /// <summary>
        /// The Georgia wholesale tax collected in the inception, paired with wholesaleTaxInCap.
        /// </summary>
        public double wholesaleTaxInInception;

        /// <summary>
        /// Tax collected but put in the GL
        /// </summary>
        public double docStampTaxInCap;

        /// <summary>
        /// the sales tax
        /// </summary>
        public double OriginalSalesTaxRate;
        /// <summary>
        /// sales tax rate + state-specific sales tax (Mass. & CT.)
        /// </summary>
        public double SalesTaxRate;
        /// <summary>
        /// State-specific sales tax
        /// </summary>
        public double stateTaxRate;
        /// <summary>
        /// the taxable base
        /// </summary>
        public double SalesTaxBase;

        /// <summary>
        /// Personal Property Use Tax in Fees or on the Payment
        /// </summary>
        public double PersonalPropertyUseTax;
        /// <summary>
        /// Personal Property Rate in Fees or on the Payment
        /// </summary>
        public double PersonalPropertyUseTaxRate;

        /// <summary>
        /// Inventory Tax
        /// </summary>
        public double InventoryTax;
        /// <summary>
        /// Inventory Tax
        /// </summary>
        public double InventoryTaxInCap;
        /// <summary>
        /// Inventory Tax
        /// </summary>
        public double InventoryTaxInInception;

        /// <summary>
        /// Lender and members fee
        /// </summary>
        public double LendersAndMembersFee;
        /// <summary>
        /// Lender and members fee in Cap Cost
        /// </summary>
        public double LendersAndMembersFeeInCap;
        /// <summary>
        /// Lender and members fee in Inception
        /// </summary>
        public double LendersAndMembersFeeInInception;

        /// <summary>
        /// Supplemental Title Fee
        /// </summary>
        public double SupplementalTitleFee;
        /// <summary>
        /// Supplemental Title Fee in Cap Cost
        /// </summary>
        public double SupplementalTitleFeeInCap;
        /// <summary>
        /// Supplemental Title Fee in Inception
        /// </summary>
        public double SupplementalTitleFeeInInception;
        /// <summary>
        /// Supplemental Title Fee Tax Rate
        /// </summary>
        public double SupplementalTitleFeeTaxRate;

        /// <summary>
        /// PST Tax Rate for Canada
        /// </summary>
        public double PSTTaxRate;
        /// <summary>
        /// GST Tax Rate for Canada
        /// </summary>
        public double GSTTaxRate;
        /// <summary>
        /// Is PST Taxable By GST?
        /// </summary>
        /// <remarks>
        /// true if PST is taxable by GST
        /// </remarks>
        public bool? PSTTaxableByGST;

        /// <summary>
        /// Luxury Tax
        /// </summary>
        public double? luxuryTax;
        /// <summary>
        /// Luxury Tax Rate
        /// </summary>
        public double? luxuryTaxRate;
        /// <summary>
        /// Luxury Tax In Cap
        /// </summary>
        /// <remarks>
        /// true if luxury tax is taxable in cap
        /// </remarks>
        public bool? luxuryTaxInCap;

        /// <summary>
        /// Municipality Fee in Cap
        /// </summary>
        public double municipalityFeeInCapCost;

        /// <summary>
        /// Municipality Fee in Inception
        /// </summary>
        public double municipalityFeeInInception;

        /// <summary>
        /// Rebate Cashback
        /// </summary>
        public double RebateCashBack;
        /// <summary>
        /// rebates
        /// </summary>
        public double FeesFromRebate;
        /// <summary>
        /// the amount of cash applied to the CCR in lieu of negative cash
        /// </summary>
        public double FeesFromCash;
        /// <summary>
        /// the amount of trade equity applied to the CCR in lieu of negative trade
        /// </summary>
        public double FeesFromEquity;
        /// <summary>
        /// the Capitalized Cost Reduction Tax Rate
        /// </summary>
        public double OriginalCapCostReductionTaxRate;
        /// <summary>
        /// the Capitalized Cost Reduction Tax Rate
        /// </summary>
        public double CapCostReductionTaxRate;
        /// <summary>
        /// CCR from trade equity
        /// </summary>
        public double CCRFromEquity;
        /// <summary>
        /// the tax on CCR from trade equity
        /// </summary>
        public double CCRTaxOnEquity;
        /// <summary>
        /// CCR from cash
        /// </summary>
        public double CCRFromCash;
        /// <summary>
        /// the tax on CCR from cash
        /// </summary>
        public double CCRTaxOnCash;
        /// <summary>
        /// CCR from rebates
        /// </summary>
        public double CCRFromRebate;
        /// <summary>
        /// tax on CCR from rebates
        /// </summary>
        public double CCRTaxOnRebate;
        /// <summary>
        /// amount of CCR that is use tax exempt because the tax has already been paid elsewhere
        /// </summary>
        public double CCRTaxExempt;
        /// <summary>
        /// the amount of trade equity or rebate that exceeds the vehicle price
        /// </summary>
        public double SurplusRebate;
        /// <summary>
        /// The amount of non taxable surplus that is rebate    
        /// </summary>
        public double TaxExemptSurplus;
        /// <summary>
        /// Finance Charge
        /// </summary>
        public double FinanceCharge;

        /// <summary>
        /// Tax on CCR as a MSD that's put in the cap cost
        /// </summary>
        public double DownpaymentTaxIncreasingCapCost;
        /// <summary>
        /// Tax on CCR as a MSD that's put in the inception
        /// </summary>
        public double DownpaymentTaxInInception;
        /// <summary>
        /// Tax on CCR as a MSD that's by the customer
        /// </summary>
        public double DownpaymentTaxPaid;

        /// <summary>
        /// the amount of trade that is payoff with rebate
        /// </summary>
        public double TradePayOffFromRebate;
        /// <summary>
        /// Amount of trade equity cash back
        /// </summary>
        public double TradeEquityCashBack;
        /// <summary>
        /// the amount of trade that is payoff with cash
        /// </summary>
        public double TradePayOffFromCash;

        /// <summary>
        /// Desired Paid Reserve
        /// </summary>
        public double? DesiredPaidReserve;

        /// <summary>
        /// The Range of the Desired Paid Reserve
        /// </summary>
        /// <remarks>
        /// That is, the tolerance of the paid reserve that's acceptable.
        /// The tolerance is defined in ut.js *#paidReserveConstTol.
        /// </remarks>
        public double? DesiredPaidReserveRange;

        /// <summary>
        /// Paid Reserve in Cap Cost
        /// </summary>
        public double PaidReserve;
        /// <summary>
        /// Indicate whether the Paid Reserve is flat fee
        /// </summary>
        public bool PaidReserveIsFlatFee;
        /// <summary>
        /// Incentive Spread
        /// </summary>
        public double Spread;

        /// <summary>
        /// Participation
        /// </summary>
        public double Participation;

        /// <summary>
        /// Dealer Split in Incentive Spread
        /// </summary>
        public double DealerSplit;

        /// <summary>
        /// this is the mileage object collection that applies to odomety miles adjustment.
        /// </summary>
        public List<OdometerMileageTuple> odometerMileages;

        /// <summary>
        /// this is a seperate adjustment before any qualification. 
        /// This is used as a temporary base adjustment used too adjust the base residual
        /// for all lenders by miles. 
        /// </summary>
        /// <remarks>
        /// the residual input may be skewed when we pass the miles to DALVORO. 
        /// In order to cancel out skewness so the residual used for scannning
        /// is aligned with base residual, we adjust it on the fly.
        /// </remarks>
        /// <see cref="Mileage"/>
        public double initialOdometerMileageAdjustment;

        /// <summary>
        /// Odometer Miles Residual Adjustment
        /// </summary>
        public double odometerMileageAdjustment;

        /// <summary>
        /// Demo Miles Penalty per mile
        /// </summary>
        public double DemoMilesPenaltyPerMile;
        /// <summary>
        /// Demo Miles
        /// </summary>
        public int DemoMilesPenaltyMiles;

        /// <summary>
        /// Residual Mileage Adjustment Percentage
        /// </summary>
        public double ResidualMileageAdjustmentPct;

        /// <summary>
        /// Residual Mileage Adjustment
        /// </summary>
        public double ResidualMileageAdjustment;

        /// <summary>
        /// Allowable Miles
        /// </summary>
        public int AllowableMiles;

        /// <summary>
        /// High Mileage Penalty
        /// </summary>
        public double HighMileagePenalty;
        /// <summary>
        /// High Mileage Penalty Per Mile
        /// </summary>
        public double HighMileagePenaltyPerMile;
        /// <summary>
        /// High Mileage Penalty Miles
        /// </summary>
        public int HighMileagePenaltyMiles;

        /// <summary>
        /// the loan to value
        /// </summary>
        /// <remarks>
        /// the FITAL source of LTV = bond amount / capital cost
        /// </remarks>
        public double LTV;

        /// <summary>
        /// the deal item index in the deal list (VlcDealViewModel[])
        /// </summary>
        public int UIIndex;

        /// <summary>
        /// Ranking of the deal
        /// </summary>
        public int Rank;

        /// <summary>
        /// desired price
        /// </summary>
        public double desiredPrice;
        /// <summary>
        /// desired profit
        /// </summary>
        public double desiredProfit;
        /// <summary>
        /// desired payment
        /// </summary>
        public double desiredPayment;

        /// <summary>
        /// a flag for past paid reserve
        /// </summary>
        public bool PastPaidReserve;
        /// <summary>
        /// a flag for past max security deposit
        /// </summary>
        public bool PastMaxSecurityDeposit;
        /// <summary>
        /// a flag for past max mile
        /// </summary>
        public bool PastMaxMiles;
        /// <summary>
        /// a flag for past max advance%
        /// </summary>
        public bool PastMaxAdvance;
        /// <summary>
        /// a flag for past downpayment
        /// </summary>
        /// <remarks>
        /// past minimum CCR and past minimum cap cost
        /// </remarks>
        public bool PastDownpayment;
        /// <summary>
        /// a flag for past warranty policy charge
        /// </summary>
        public bool PastWarranty;
        /// <summary>
        /// a flag for past maximum rate
        /// </summary>
        public bool PastMaxRate;

        /// <summary>
        /// a flag for failed to acquire best rate
        /// </summary>
        public bool FailedToObtainRate;

        /// <summary>
        /// a flag for failed to cover the requested security deposit
        /// </summary>
        public bool FailedToCoverSecurityDeposit;

        /// <summary>
        /// This deal has been vetted out based on standard rules.
        /// </summary>
        public bool RejectedByRules;

        /// <summary>
        /// This deal is strongly rejected.
        /// </summary>
        public bool RejectedStrong;

        /// <summary>
        /// Imbalance Amount between the Standard
        /// Strong rejects should just have imbalanceAmount == 0,
        /// and "weak" rejects (fail the ReversedImbalanceLimit) should 
        /// have imbalanceAmount >0.
        /// </summary>
        public double imbalanceAmount;

        /// <summary>
        /// Queryied Mileage Adjustment, perment agaist speccific lender and CR name
        /// </summary>
        public PrequalifiedMileageAdjustment mileageAdjustment;

        /// <summary>
        /// Explain Part of Odometer Mileage Adjustment.
        /// </summary>
		public List<ExplainedOdometerMileageAdjustment> elOdometerMileageAdjustment;
        /// <summary>
        /// Explain Part of Mileage Residual Adjustment. null if not available or various
        /// </summary>
        /// <remarks>
        /// adjPct is not percentage but the point times 100, for example, adjPct of -0.55 
        /// means -0.55% (p3 decreased like 54.45 - 55.00).
        /// </remarks>
		public List<ExplainedResidualMileageAdjustment> elResidualMileageAdjustment;
        /// <summary>
        /// Explain each rebate programs
        /// </summary>
		public List<Tuple<Rebate, double>> elRebate;
        /// <summary>
        /// Explain each ADD/Deduction
        /// </summary>
		public List<ExplainedResidualCrvMRMAdvanceAdjustmentItem> elResidualAdds;
        /// <summary>
        /// Explanation of Rejection
        /// </summary>
		public List<string> elReject;
        /// <summary>
        /// Explain DealValue Ranking
        /// </summary>
		public List<ExplainedDealValue> elDealValue;

        /// <summary>
        /// list the tax and fees that will be in cap
        /// </summary>
        public TaxAndFee taxAndFeeInCap;
        /// <summary>
        /// list the tax and fees that will be in inception
        /// </summary>
        public TaxAndFee taxAndFee;
        /// <summary>
        /// the tax and fees that are exmpted
        /// </summary>
        public TaxAndFee taxExempt;

        /// <summary>
        /// taxes that are out of state
        /// </summary>
        public TaxAndFee taxAndFeeOutOfStateInCap;
        /// <summary>
        /// Out-of-state taxes and fees for the inception, paired with taxAndFeeOutOfStateInCap.
        /// </summary>
        public TaxAndFee taxAndFeeOutOfState;

        /// <summary>
        /// Custom Fees & its tax
        /// </summary>
        public List<CustomFee> customFee;

        public CustomFeeTaxTracker customFeeTracker;

        public bool paidReserveIncremental;

        /// <summary>
        /// The Tax Payment Schedule, if available
        /// </summary>
        /// <remarks>
        /// payment schedule may exist when the term is more than 1 year
        /// and the number of payment is specified by the lender criteria.
        /// </remarks>        
        public TaxPaymentSchedule taxPaymentSchedule;

        /// <summary>
        /// Holds the calculated value of the calculateMaximumSpread in deal.js.
        /// </summary>
        /// <see cref="Deal_Core.js.root"/>
        public double spreadFromBestPayment;

        /// <summary>
        /// Add an explanation to the dealValue ranking
        /// </summary>
        /// <param name="type"></param>
        /// <param name="value"></param>
        public void addDealValueExplanation(DealValueTypeEnum type, double value) {
            // The explanation list is created on first use, so it stays null for a deal with no
            // explanations.
            if (elDealValue == null) {
                elDealValue = new List<ExplainedDealValue>();
            }

            elDealValue.Add(new ExplainedDealValue() {
                Type = type,
                Value = value
            });
        }

        /// <summary>
        /// Adding an explanation to the Residual Miles adjustment
        /// </summary>
        /// <param name="baseResidual"></param>
        /// <param name="adjPct"></param>
        /// <param name="adjValue"></param>
        /// <param name="explanation"></param>
        public void addResidualMileageAdjustmentExplanation(double baseResidual, double adjPct, double adjValue, string explanation = null) {
            // The list stays null until the first explanation, which the field's doc reads as not
            // available.
            if (elResidualMileageAdjustment == null) {
                elResidualMileageAdjustment = new List<ExplainedResidualMileageAdjustment>();
            }

            elResidualMileageAdjustment.Add(new ExplainedResidualMileageAdjustment() {
                baseResidual = baseResidual,
                adjPct = adjPct,
                adjValue = adjValue,
                Explanation = explanation
            });
        }

        /// <summary>
        /// Adding an explanation to the Odometer Miles Adjustment
        /// </summary>
        /// <param name="miles"></param>
        /// <param name="perMile"></param>
        /// <param name="adjValue"></param>
        /// <param name="explanation"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "<Pending>")]
        public void addOdometerMileageAdjustmentExplanation(int miles, double perMile, double adjValue, string explanation = null) {
            // Created lazily; entries from addIterationalOdometerMileageAdjustment share this
            // list.
            if (elOdometerMileageAdjustment == null) {
                elOdometerMileageAdjustment = new List<ExplainedOdometerMileageAdjustment>();
            }

            elOdometerMileageAdjustment.Add(new ExplainedOdometerMileageAdjustment() {
                Miles = miles,
                perMile = perMile,
                adjValue = adjValue,
                Explanation = explanation
            });
        }

        /// <summary>
        /// Add the odometer mileage handler for future iteration afer we 
        /// pass the initial qualification.
        /// </summary>
        /// <param name="mlg"></param>
        /// <param name="handler"></param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Design", "CA1062:Validate arguments of public methods", Justification = "<Pending>")]
        public void addIterationalOdometerMileageAdjustment(MileageCacheItem mlg, Action<OdometerMileageTuple, ScanContext, Deal> handler) {
            // Registers each mileage id only once, so a second call for the same id adds neither a
            // handler nor an explanation.
            if (odometerMileages != null && odometerMileages.Any(f => f.Mileage.id == mlg.id)) {
                return;
            }

            if (elOdometerMileageAdjustment == null) {
                elOdometerMileageAdjustment = new List<ExplainedOdometerMileageAdjustment>();
            }

            if (odometerMileages == null) {
                odometerMileages = new List<OdometerMileageTuple>();
            }

            // The explanation is added empty now and held by reference in the tuple, so the
            // handler can fill it in later.
            var adj = new ExplainedOdometerMileageAdjustment();
            elOdometerMileageAdjustment.Add(adj);

            odometerMileages.Add(new OdometerMileageTuple() {
                Explained = adj,
                Handler = handler,
                Mileage = mlg
            });
        }

        /// <summary>
        /// Skips duplicates of a non-empty description, but the check only runs once the list
        /// exists; null or empty descriptions are never deduplicated.
        /// </summary>
        private void addinsertReject(string description, bool insert) {
            if (elReject == null) {
                elReject = new List<string>();
            } else if (!String.IsNullOrEmpty(description) && elReject.Contains(description)) {
                return;
            }

            if (insert) {
                // An inserted reason goes first so it shows ahead of the earlier ones.
                elReject.Insert(0, description);
            } else {
                elReject.Add(description);
            }
        }
        /// <summary>
        /// Add a Rejection
        /// </summary>
        /// <param name="description"></param>
        public void addReject(string description) {
            addinsertReject(description, false);
        }

        /// <summary>
        /// Insert a Rejection
        /// </summary>
        /// <param name="description"></param>
        public void insertReject(string description) {
            addinsertReject(description, true);
        }

        /// <summary>
        /// Policy flag messages come first in a fixed order, then the generic program notice, then
        /// the recorded reasons; the result is null when there are none.
        /// </summary>
        public IEnumerable<string> composeRejects(ScanContext sctx) {
            var rejects = new List<string>();
            if (PastDownpayment) {
                rejects.Add("Maximum Down Payment Policy or Minimum Cap-Cost Policy Has Been Exceeded");
            }

            if (PastMaxAdvance) {
                rejects.Add("Maximum Advance Policy Has Been Exceeded");
            }

            if (PastPaidReserve) {
                rejects.Add("Maximum Available Paid Reserve Has Been Exceeded");
            }

            if (PastWarranty) {
                rejects.Add("Maximum Warranty Charge Has Been Exceeded");
            }

            // The generic notice applies only to financed or leased deals, not to one-pay or cash
            // deals.
            if (!sctx.IsOnePayOrCash && sctx.IsGeneric) {
                rejects.Add("This is *NOT* an actual lender program.");
            }

            if (elReject != null) {
                rejects.AddRange(elReject);
            }

            return rejects.Any() ? rejects : null;
        }

        /// <summary>
        /// Total tax without the down-payment tax, and without warranty tax unless the context
        /// folds it into sales tax, rounded to cents; e.g. 1000.005 rounds to 1000.01.
        /// </summary>
        public double getTaxExcludeDownpaymentTax(ScanContext sctx) {
            return Math.Round(
                TaxInCapCost + TaxInInception - (DownpaymentTaxIncreasingCapCost + DownpaymentTaxInInception) - (!sctx.includeWarrantyTaxInSalesTax ? (WarrantyTaxInCap + WarrantyTaxInFees) : 0)
            , 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Is the security deposit has been totally
        /// waived, chopped off? That is should we
        /// still distribute it as cash or not?
        /// </summary>
        /// <remarks>
        /// We deferred the logic to compose the security deposit
        /// by last char = '+' and last char = 'Z'. This is because
        /// because we don't want stray to move along the security
        /// deposit itself.
        /// </remarks>
        /// <returns></returns>
        public bool isSecurityDepositWaived() {
            // Waived only when the deposit's last suffix character is 'Z'; no deposit counts as
            // not waived.
            return (securityDeposit?.lastSuffixChar() ?? ' ') == 'Z';
        }

        /// <summary>
        /// For a lease the cap-side figures live in taxAndFeeInCap; otherwise taxAndFee serves as
        /// the cap side. The target is created if missing.
        /// </summary>
        public TaxAndFee getAndInitTaxAndFeeInCap() {
            if (IsLease) {
                if (taxAndFeeInCap == null) {
                    taxAndFeeInCap = new TaxAndFee();
                }

                return taxAndFeeInCap;
            }

            if (taxAndFee == null) {
                taxAndFee = new TaxAndFee();
            }
            return taxAndFee;
        }

        /// <summary>
        /// Only a lease has an inception side, so a non-lease gives null and allocates nothing.
        /// </summary>
        public TaxAndFee getAndInitTaxAndFeeInInception() {
            if (IsLease == false)
                return null;


            if (taxAndFee == null) {
                taxAndFee = new TaxAndFee();
            }

            return taxAndFee;
        }

        /// <summary>
        /// Same routing as getAndInitTaxAndFeeInCap, but never allocates, so the result can be
        /// null.
        /// </summary>
        public TaxAndFee getTaxAndFeeInCap() {
            if (IsLease) {
                return taxAndFeeInCap;
            }
            return taxAndFee;
        }

        /// <summary>
        /// Gives null for a non-lease, and for a lease whose inception side was never created.
        /// </summary>
        public TaxAndFee getTaxAndFeeInInception() {
            if (IsLease == false) {
                return null;
            }
            return taxAndFee;
        }

        /// <summary>
        /// Get Monthly payment in this deal
        /// </summary>
        /// <param name="rollBase">if true, then it contains the skewness, otherwise it does not.</param>
        /// <returns></returns>
        public double GetMonthlyPayment(bool rollBase = false) {
            // rollBase picks the base payment that carries the skew; the default gives the final
            // payment.
            return rollBase? MonthlyOrOnePayBasePayment : MonthlyOrOnePayPayment;
        }

        public double getResidual() {
            // An original residual below 100 is read as a percentage: base residual plus the
            // mileage adjustment percentage, e.g. 55 + (-0.55) = 54.45. Otherwise the adjusted
            // residual is used.
            if (OriginalResidual < 100) {
                return BaseResidual + ResidualMileageAdjustmentPct;
            }

            return Residual;
        }

        public double getTradeInAllowance() {
            // An explicit deal value wins over the trade-in total, and 0 is used when neither is
            // set.
            return tradeAllowance ?? tradeIn?.Total?.Allowance ?? 0;
        }

        public double getTradeInACV() {
            // The same precedence as the allowance: the deal value, then the trade-in total, then
            // 0.
            return tradeACV ?? tradeIn?.Total?.ACV ?? 0;
        }

        public double getTradeInPayoff() {
            // The same precedence as the allowance: the deal value, then the trade-in total, then
            // 0.
            return tradePayoff ?? tradeIn?.Total?.payOff ?? 0;
        }

        /// <summary>
        /// Defaults to 1, so sales and use tax stay unscaled unless it is set.
        /// </summary>
        public double salesUseTaxMultiplier = 1;

        /// <summary>
        /// Base title for "residualized MSRP adds"
        /// </summary>
        public string residualBaseString = "Residual Value Base:";

        /// <summary>
        /// The deal rating
        /// </summary>
        /// <remarks>
        /// Accept | Review | Reject are the only types allowed at this point :(
        /// </remarks>
        public CriteriaRetailQualifyType qualifyType = CriteriaRetailQualifyType.Accept;
    }
}
