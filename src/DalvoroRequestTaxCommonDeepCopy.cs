/*
 * Copies the tax settings shared by lease and retail requests from one request object onto
 * another, field by field. The lease and retail copy helpers call it after setting their own
 * type-specific fields. toRetail uses it on its own to carry a lease's shared settings into a new
 * retail request. Only the two price-rate arrays are rebuilt element by element, which is what
 * System.Linq is used for.
 */
using System.Linq;

namespace DALVORO.Core
{
    public static class DalvoroRequestTaxCommonDeepCopy
    {
        /// <summary>
        /// Overwrites every shared tax setting on tag from src, and does nothing if either one is
        /// null. The price-rate arrays are rebuilt element by element so the two objects do not
        /// share them. A field added to DalvoroRequestTaxCommon must also be added here, or copies
        /// would keep the default value.
        /// </summary>
        public static void copyTo(this DalvoroRequestTaxCommon src, DalvoroRequestTaxCommon tag)
        {
            // Neither object is touched when either one is null, and no exception is raised.
            if (src == null || tag == null) return;
            // None of these assignments reads from tag, so their order does not matter, and every
            // value tag held before is replaced.
            tag.salesTaxRate = src.salesTaxRate;
            tag.cityTaxRate = src.cityTaxRate;
            tag.countyTaxRate = src.countyTaxRate;
            tag.stateFlatTaxValue = src.stateFlatTaxValue;
            tag.countyFlatTaxValue = src.countyFlatTaxValue;
            tag.cityFlatTaxValue = src.cityFlatTaxValue;
            tag.rtaTaxRate = src.rtaTaxRate;
            tag.applyRTATax = src.applyRTATax;
            tag.rtdTaxRate = src.rtdTaxRate;
            tag.stateFee = src.stateFee;
            tag.stateTaxRate = src.stateTaxRate;
            tag.singleArticleTaxRate = src.singleArticleTaxRate;
            tag.singleArticleTaxCap = src.singleArticleTaxCap;
            tag.singleArticleTaxMethod = src.singleArticleTaxMethod;
            tag.stateBusinessTaxRate = src.stateBusinessTaxRate;
            tag.localBusinessTaxRate = src.localBusinessTaxRate;
            tag.stateAftermarketTaxRate = src.stateAftermarketTaxRate;
            tag.localAftermarketTaxRate = src.localAftermarketTaxRate;
            tag.localBusinessAftermarketTaxRate = src.localBusinessAftermarketTaxRate;
            tag.inventoryTaxRate = src.inventoryTaxRate;
            tag.minimumTaxCharge = src.minimumTaxCharge;
            tag.taxRegionID = src.taxRegionID;
            tag.taxDistrictID = src.taxDistrictID;
            tag.docStampRoundingStrategy = src.docStampRoundingStrategy;
            tag.monthlyUseTaxExemptionStrategy = src.monthlyUseTaxExemptionStrategy;
            tag.catTaxRate = src.catTaxRate;
            tag.specialSalesUseTaxRate = src.specialSalesUseTaxRate;
            tag.warrantyTaxRate = src.warrantyTaxRate;
            tag.includeWarrantyTaxInSalesTax = src.includeWarrantyTaxInSalesTax;
            tag.bpolTaxRate = src.bpolTaxRate;
            tag.collectBPOLTaxInCap = src.collectBPOLTaxInCap;
            tag.applyTradeInBPOLTaxCredit = src.applyTradeInBPOLTaxCredit;
            tag.exemptUsedVehiclesFromSalesTax = src.exemptUsedVehiclesFromSalesTax;
            tag.taxRegistrationFee = src.taxRegistrationFee;
            tag.exemptAftermarketProductFromSalesTax = src.exemptAftermarketProductFromSalesTax;
            tag.includeOutOfStateTaxInSalesTax = src.includeOutOfStateTaxInSalesTax;
            tag.applyCATTaxToRebate = src.applyCATTaxToRebate;
            tag.taxBasedOnAdjPrice = src.taxBasedOnAdjPrice;
            tag.exemptFeesFromPrivilegeTax = src.exemptFeesFromPrivilegeTax;
            tag.applyPrivilegeTaxToFees = src.applyPrivilegeTaxToFees;
            tag.applyPrivilegeTaxToServiceContracts = src.applyPrivilegeTaxToServiceContracts;
            tag.applyVITTaxToFandICustomFee = src.applyVITTaxToFandICustomFee;
            tag.cityTaxBaseCap = src.cityTaxBaseCap;
            tag.countyTaxBaseCap = src.countyTaxBaseCap;
            tag.stateTaxBaseCap = src.stateTaxBaseCap;
            tag.ignoreRTATaxinMunicipalityTaxBreakdown = src.ignoreRTATaxinMunicipalityTaxBreakdown;
            tag.ignoreRTATaxinFullDetails = src.ignoreRTATaxinFullDetails;
            tag.collectRTATaxInRegistrationFee = src.collectRTATaxInRegistrationFee;
            tag.dontCollectSalesTax = src.dontCollectSalesTax;
            tag.bandoTaxRate = src.bandoTaxRate;
            tag.collectBandOTaxInCap = src.collectBandOTaxInCap;
            tag.collectBandOTaxInCustomFees = src.collectBandOTaxInCustomFees;
            tag.millRate = src.millRate;
            tag.wholesaleTaxRate = src.wholesaleTaxRate;
            tag.collectWholesaleTaxInCap = src.collectWholesaleTaxInCap;
            tag.PSTTAXRate = src.PSTTAXRate;
            tag.GSTTaxRate = src.GSTTaxRate;
            tag.PSTTaxableByGST = src.PSTTaxableByGST;
            // A null source array sets the target's array to null, dropping whatever tag had. A
            // non-null one, even an empty one, yields a new array whose elements come from each
            // element's own deepCopy, so edits to tag's entries do not reach src.
            tag.priceRateRegular = src.priceRateRegular?.Select(f => f.deepCopy()).ToArray();
            tag.priceRateZEV = src.priceRateZEV?.Select(f => f.deepCopy()).ToArray();
            tag.collectFederalAirConditionerExciseTax = src.collectFederalAirConditionerExciseTax;
            tag.collectFuelInefficientExciseTax = src.collectFuelInefficientExciseTax;
            // A field missing from this list keeps whatever tag already held, which is not only
            // the default when tag is an existing object.
            tag.registrationServiceCharge = src.registrationServiceCharge;
        }
    }
}
