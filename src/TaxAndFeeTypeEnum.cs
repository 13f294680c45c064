/*
 * Enumerates the tax, fee, exemption and other amount types with explicit numbers. The groups are
 * not contiguous, so the number alone does not tell a tax from a fee or an exemption.
 */
namespace DALVORO.Core
{
    public enum TaxAndFeeTypeEnum
    {
        /// <summary>
        /// Zero is Unknown, so a default value never names a real tax or fee.
        /// </summary>
        Unknown = 0,

        customFee = 1,
        docStampTax = 2,
        cityTax = 3,
        countyTax = 4,
        salesTax = 5,
        stateTax = 6,
        stateFee = 7,
        stateBusinessTax = 8,
        stateAftermarketTax = 9,
        localTax = 10,
        localBusinessTax = 11,
        localBusinessAftermarketTax = 12,
        localAftermarketTax = 13,
        singleArticleTax = 14,
        rtaTax = 15,
        warrantyTax = 16,
        inventoryTax = 17,
        garagedStateTax = 18,

        //Fees
        registrationFee = 19,
        processingFee = 20,
        discountFee = 21,
        acquisitionFee = 22,
        vsiFee = 23,
        tireFee = 24,
        supplementalTitleFee = 25,

        //Exemptions
        tradeTaxExemption = 26,
        rebateTaxExemption = 27,
        salesTaxExemption = 28,
        processingFeeTaxExemption = 29,
        documentationFeeTaxExemption = 30,
        taxAmountExemption = 31,

        /// <summary>
        /// Taxes resume here after the exemption block, so no single numeric range holds every tax.
        /// </summary>
        rtdTax = 32,
        catTax = 33,
        bpolTax = 34,
        flatTax = 35,
        bandoTax = 36,
        cityFlatTax = 37,
        countyFlatTax = 38,
        stateFlatTax = 39,

        /// <summary>
        /// This exemption sits apart from the exemption block at 26 to 31.
        /// </summary>
        cafTaxExemption = 40,

        propertyTax = 41,

        PSTTax = 42,
        GSTTax = 43,
        luxuryTax = 44,
        federalAirConditionerExciseTax = 45,
        fuelInefficientExciseTax = 46,

        //Other
        price = 47,

        AMVICfee = 48,
        OMVICfee = 49,
    }
}
