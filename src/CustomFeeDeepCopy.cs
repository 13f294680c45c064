/*
 * Adds a deepCopy extension to CustomFee. It returns null for null; otherwise it builds a new
 * CustomFee whose members are assigned from the source, except taxAndFee, which goes through its
 * own deepCopy extension.
 */
using System;

namespace DALVORO.Core
{
    public static class CustomFeeDeepCopy
    {
        public static CustomFee deepCopy (this CustomFee src)
        {
            if (src == null)
            {
                return null;
            }

            // Only the members named in this initializer are set, so any other CustomFee member
            // keeps its constructor default in the copy.
            CustomFee tag = new CustomFee
            {
                Cost = src.Cost,
                Description = src.Description,
                id = src.id,
                inCap = src.inCap,
                Taxable = src.Taxable,
                taxInCap = src.taxInCap,
                Type = src.Type,
                Value = src.Value,
                strongType = src.strongType,
                taxedAsAftermarketProduct = src.taxedAsAftermarketProduct,
                applyToRegistrationFees = src.applyToRegistrationFees,
                taxAndFee = src.taxAndFee.deepCopy()
            };

            return tag;
        }
    }
}
