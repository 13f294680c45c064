using System;

namespace DALVORO.Core
{
    /// <summary>
    /// A single fee record. Value, not Cost, feeds the tax tracker and itemized tax; strongType
    /// selects the tracker slot, and inCap and taxInCap choose independently where the total and
    /// the taxable base land.
    /// </summary>
    public class CustomFee
    {
        /// <summary>
        /// Gets or sets the Unique Id
        /// </summary>
        public int id { get; set; }
        /// <summary>
        /// Gets or sets the Fee description
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Gets or Sets the Fee's taxable state
        /// </summary>
        public bool Taxable { get; set; }
        /// <summary>
        /// Gets or Sets the Fee's cost
        /// </summary>
        public double Cost { get; set; }
        /// <summary>
        /// Gets or Sets the Fee's value
        /// </summary>
        public double Value { get; set; }
        /// <summary>
        /// Gets or Sets the Fee's Type
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Gets or Sets the Fee's in-cap state, which if disabled will be added to upfront fees.
        /// </summary>
        public bool inCap { get; set; }
        /// <summary>
        /// Gets or Sets the Fee's tax in-cap state, which if disabled will cause the tax to be collected in upfront 
        /// taxes vs monthly.  When this option is enabled fee will be taxed upfront.
        /// </summary>
        public bool taxInCap { get; set; }
        /// <summary>
        /// Returns the typed CustomFee type for the proper enumeration of the standard custom fee type.  Useful for
        /// comparisons to standard fee types.
        /// </summary>
        public customFeeTypeEnum strongType { get; set; }
        /// <summary>
        /// Gets or Sets if Fee will be taxed as an aftermarket product (eligible for the 50% tax exemption).
        /// </summary>
        public bool taxedAsAftermarketProduct { get; set; }
        /// <summary>
        /// Gets or Sets if fee will be applied to regisrtration fees (e.g. not cash following the excess amount).
        /// When enabled this fee's value will be supplemented to Registration Fees Custom AST Total value.
        /// </summary>
        public bool applyToRegistrationFees { get; set; }
        /// <summary>
        /// Tax and fee object associated with fee, if exists.
        /// </summary>
        public TaxAndFee taxAndFee { get; set; }
    }
}
