/*
 * Turns each tax and fee kind into the label shown to users, through one switch with a case per
 * labelled member and null for anything else. TaxAndFeeItem.getDescription relies on it, so an
 * item whose strongType lacks a case has a null description. The labels are free text rather than
 * member names: several spell out the short member name, and some read differently, such as
 * processingFee shown as a lender doc fee.
 */
using System;

namespace DALVORO.Core
{
    /// <summary>
    /// Extension methods on TaxAndFeeTypeEnum, visible to any code that imports DALVORO.Core.
    /// </summary>
    public static class TaxAndFeeTypeEnumExtension
    {
        /// <summary>
        /// Lower-case tostring is a separate extension and does not replace the enum's own
        /// ToString, which still returns the member name, so callers that want the label must call
        /// this one.
        /// </summary>
        public static string tostring(this TaxAndFeeTypeEnum t)
        {
            // Each case returns at once, so case order doesn't matter and there is no
            // fall-through; a value with no case, including an integer cast to the enum that
            // matches no member, drops out to the final return.
            switch(t)
            {
                case TaxAndFeeTypeEnum.Unknown:
                    return "Unknown Fee";
                // customFee is shown with the generic plural label Fees, not as a named fee.
                case TaxAndFeeTypeEnum.customFee:
                    return "Fees";
                // This label names one state, unlike the other tax labels.
                case TaxAndFeeTypeEnum.docStampTax:
                    return "FL Doc Stamp Tax";
                case TaxAndFeeTypeEnum.cityTax:
                    return "City Tax";
                case TaxAndFeeTypeEnum.countyTax:
                    return "County Tax";
                case TaxAndFeeTypeEnum.salesTax:
                    return "Sales Tax";
                case TaxAndFeeTypeEnum.rtaTax:
                    return "RTA Tax";
                case TaxAndFeeTypeEnum.warrantyTax:
                    return "Warranty Tax";
                case TaxAndFeeTypeEnum.inventoryTax:
                    return "Inventory Tax";
                case TaxAndFeeTypeEnum.registrationFee:
                    return "Registration Fees";
                // processingFee is shown as Lender Doc Fee; its exemption below uses the same
                // wording, so change both together.
                case TaxAndFeeTypeEnum.processingFee:
                    return "Lender Doc Fee";
                case TaxAndFeeTypeEnum.discountFee:
                    return "Discount Fee";
                case TaxAndFeeTypeEnum.acquisitionFee:
                    return "Acquision Fee";
                case TaxAndFeeTypeEnum.vsiFee:
                    return "VSI Fee";
                case TaxAndFeeTypeEnum.tireFee:
                    return "Waste Tire Management Fee";
                case TaxAndFeeTypeEnum.supplementalTitleFee:
                    return "Supplemental Title Fee";
                case TaxAndFeeTypeEnum.tradeTaxExemption:
                    return "Trade-In Tax Exemption";
                case TaxAndFeeTypeEnum.rebateTaxExemption:
                    return "Rebate Tax Exemption";
                case TaxAndFeeTypeEnum.salesTaxExemption:
                    return "Sales Tax Exemption";
                case TaxAndFeeTypeEnum.processingFeeTaxExemption:
                    return "Lender Doc Fee Tax Exemption";
                case TaxAndFeeTypeEnum.documentationFeeTaxExemption:
                    return "Doc Fee Tax Exemption";
                case TaxAndFeeTypeEnum.taxAmountExemption:
                    return "Tax Amount Exemption";
                case TaxAndFeeTypeEnum.stateTax:
                    return "State Tax";
                case TaxAndFeeTypeEnum.stateBusinessTax:
                    return "State Business Tax";
                case TaxAndFeeTypeEnum.stateAftermarketTax:
                    return "State Aftermarket Tax";
                case TaxAndFeeTypeEnum.localTax:
                    return "Local Tax";
                case TaxAndFeeTypeEnum.localAftermarketTax:
                    return "Local Aftermarket Tax";
                case TaxAndFeeTypeEnum.singleArticleTax:
                    return "Single Article Tax";
                case TaxAndFeeTypeEnum.localBusinessTax:
                    return "Local Business Tax";
                case TaxAndFeeTypeEnum.localBusinessAftermarketTax:
                    return "Local Business Aftermarket Tax";
                case TaxAndFeeTypeEnum.stateFee:
                    return "State Fee";
                case TaxAndFeeTypeEnum.garagedStateTax:
                    return "Garaged State Tax";
                case TaxAndFeeTypeEnum.rtdTax:
                    return "Regional Transportation District Tax";
                case TaxAndFeeTypeEnum.catTax:
                    return "Corporate Activity Tax";
                case TaxAndFeeTypeEnum.bpolTax:
                    return "Business, Professional and Occupational License Tax";
                case TaxAndFeeTypeEnum.flatTax:
                    return "Flat Tax";
                case TaxAndFeeTypeEnum.stateFlatTax:
                    return "State Flat Tax";
                case TaxAndFeeTypeEnum.countyFlatTax:
                    return "County Flat Tax";
                case TaxAndFeeTypeEnum.cityFlatTax:
                    return "City Flat Tax";
                case TaxAndFeeTypeEnum.cafTaxExemption:
                    return "Clean Alternative Fuel Tax Exemption";
                case TaxAndFeeTypeEnum.bandoTax:
                    return "Business and Occupation Tax";
                case TaxAndFeeTypeEnum.propertyTax:
                    return "Property Tax";
                case TaxAndFeeTypeEnum.PSTTax:
                    return "PST";
                case TaxAndFeeTypeEnum.GSTTax:
                    return "GST";
                case TaxAndFeeTypeEnum.luxuryTax:
                    return "Luxury Tax";
                case TaxAndFeeTypeEnum.federalAirConditionerExciseTax:
                    return "Federal Air Conditioner Excise Tax";
                case TaxAndFeeTypeEnum.fuelInefficientExciseTax:
                    return "Fuel-Inefficient Vehicle Excise Tax";
                // price is not a tax or fee, yet it is labelled through this same switch.
                case TaxAndFeeTypeEnum.price:
                    return "Price";
                // The AMVIC and OMVIC labels keep the member's letters as they stand.
                case TaxAndFeeTypeEnum.AMVICfee:
                    return "AMVIC Fee";
                case TaxAndFeeTypeEnum.OMVICfee:
                    return "OMVIC Fee";


            }

            // The result for an unlabelled kind is null, not an empty string or the member name,
            // so callers that print it must handle null.
            return null;    
            
        }
    }
}
