/*
 * Shapes a calculation result as nested arrays: by annual mileage, then credit score, then cash
 * amount, then term, down to a list of deals. Each deal carries amounts, rates, payments, taxes,
 * residual data and its rebates by id. The result also lists programs and rebates at top level,
 * fee totals and a UI container. The rebate dictionary is marked JsonIgnore, so Newtonsoft.Json
 * leaves it out of serialized output and only the Rebate array is written.
 */
using DALVORO.Core;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DALVORO.Core
{
    public class DalvoroResult
    {
        /// <summary>
        /// Programs applied to deals, null until assigned.
        /// </summary>
        public DalvoroResultProgram[] Program { get; set; }

        public DalvoroResultAnnualMileage[] annualMileage { get; set; }

        public DalvoroResultRebate[] Rebate { get; set; }

        /// <summary>
        /// Nullable totals, so a missing total stays null instead of 0.
        /// </summary>
        public Nullable<decimal> FeesTotalInCap { get; set; }

        public Nullable<decimal> FeesTotalInInception { get; set; }

        public UIContainer UI { get; set; }

        /// <summary>
        /// Created empty for each instance, so it is not null after construction. Newtonsoft.Json
        /// neither writes nor fills it. Dictionary.Add throws on a key that is already present.
        /// </summary>
        [JsonIgnore]
        public Dictionary<int, DalvoroResultRebate> rebate = new Dictionary<int, DalvoroResultRebate>();
    }

    public class DalvoroResultAnnualMileage
    {
        public int Mileage { get; set; }

        public DalvoroResultCreditScore[] creditScore { get; set; }
    }

    public class DalvoroResultCreditScore
    {
        public int creditScore { get; set; }

        public DalvoroResultCash[] Cash { get; set; }
    }

    public class DalvoroResultCash
    {
        /// <summary>
        /// A decimal here, while the request's Cash values are doubles, so moving between them
        /// needs a conversion.
        /// </summary>
        public decimal Cash { get; set; }

        public DalvoroResultTerm[] Term { get; set; }
    }

    public class DalvoroResultTerm
    {
        public int Term { get; set; }

        public DalvoroResultDeal[] Deal { get; set; }
    }

    public class DalvoroResultDeal
    {
        public int id { get; set; }

        /// <summary>
        /// Money values in a deal are decimals; nullable ones keep "not computed" distinct from 0.
        /// </summary>
        public decimal InceptionFeesTaxes { get; set; }

        public Nullable<decimal> DownpaymentTax { get; set; }

        public Nullable<decimal> TaxOnFeesInCap { get; set; }

        public Nullable<decimal> TaxOnFeesInInception { get; set; }

        public decimal AmountFinanced { get; set; }

        public Nullable<decimal> AcquisitionFee { get; set; }

        public Nullable<decimal> PaidReserve { get; set; }

        public Nullable<decimal> SecurityDeposit { get; set; }

        /// <summary>
        /// Can be null for certain kind of calculations
        /// </summary>
        public Nullable<decimal> Downpayment { get; set; }

        /// <summary>
        /// BuyRate and SellRate are non-nullable, so they always carry a value, 0 by default.
        /// </summary>
        public decimal BuyRate { get; set; }

        public decimal SellRate { get; set; }

        /// <summary>
        /// BasePayment and Payment are stored separately; nothing here derives one from the other.
        /// </summary>
        public decimal BasePayment { get; set; }

        public decimal Payment { get; set; }

        public decimal Price { get; set; }

        public Nullable<decimal> UseTax { get; set; }

        public Nullable<decimal> SalesTax { get; set; }

        public Nullable<decimal> SalesTaxRate { get; set; }

        public Nullable<decimal> CapCostReductionRate { get; set; }

        public Nullable<decimal> RegistrationFee { get; set; }

        /// <summary>
        /// The residual amount and ResidualPct are separate values and are not kept in step here.
        /// </summary>
        public Nullable<decimal> Residual { get; set; }

        public Nullable<decimal> ResidualPct { get; set; }

        public Nullable<decimal> DemoMilesPenalty { get; set; }

        public Nullable<decimal> HighMileagePenalty { get; set; }

        public Nullable<decimal> DeductionsResidualAdjustment { get; set; }

        public Nullable<decimal> MileageResidualAdjustment { get; set; }

        public Nullable<decimal> MileageResidualAdjustmentPct { get; set; }

        public Nullable<decimal> Deficiency { get; set; }

        /// <summary>
        /// Max Advance limit.
        /// </summary>
        public Nullable<decimal> MaxAdvance { get; set; }
        /// <summary>
        /// Rebates applied to this deal, each an id with a decimal Value.
        /// </summary>
        public DalvoroDealRebate[] Rebate { get; set; }
    }

    public class DalvoroDealRebate
    {

        public int id { get; set; }

        public decimal Value { get; set; }
    }

    /// <summary>
    /// This is used to show the applied rate to a deal
    /// </summary>
    public class DalvoroResultProgram
    {
        /// <summary>
        /// id is a public field while the other members are properties.
        /// </summary>
        public int id;

        public string lenderName { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }
    }


    public class DalvoroResultRebate
    {
        public int id { get; set; }

        /// <summary>
        /// The type comes from the nested RebateTypeEnum of Rebate.
        /// </summary>
        public Rebate.RebateTypeEnum Type { get; set; }

        public string Name { get; set; }

        public string Number { get; set; }

        public string IdentCode { get; set; }

        /// <summary>
        /// startDate and stopDate are non-nullable, so an unset one holds DateTime.MinValue.
        /// </summary>
        public DateTime startDate { get; set; }

        public DateTime stopDate { get; set; }
    }
}
