/*
 * Copy helpers for PSTRate and TaxAndFee, plus a formatter for a single tax item's text. deepCopy
 * rebuilds both dictionary levels with new items and new municipality part lists, then assigns the
 * totals directly rather than replaying Add, so the copy carries the same totals without
 * recomputing them. copy moves one type's items into another ledger through Add, so the target's
 * totals are updated as each item arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core
{
	public static class PSTRateDeepCopy
	{
		public static PSTRate deepCopy(this PSTRate src)
		{
			if (src == null) { return null; }

            return new PSTRate
            {
				isPassenger = src.isPassenger,
				Price = src.Price,
				Rate = src.Rate,
				taxableByGST = src.taxableByGST
			};
        }
    }

    public static class TaxAndFeeDeepCopy
    {
        public static TaxAndFee deepCopy(this TaxAndFee src)
        {
            if (src == null) { return null; }
            // Create new object copying simple types and shallow copies
            TaxAndFee tgt = new TaxAndFee();
			// Both levels of keys are kept as they are, placeholder keys included, so
			// getItemsSmart and Remove behave the same on the copy.
			foreach (KeyValuePair<TaxAndFeeTypeEnum, Dictionary<string, TaxAndFeeItem>> item1 in src.Items)
			{
				Dictionary<string, TaxAndFeeItem> list = new Dictionary<string, TaxAndFeeItem>();

				tgt.Items.Add(item1.Key, list);

				foreach (KeyValuePair<string, TaxAndFeeItem> item2 in item1.Value)
				{
					list.Add(item2.Key, new TaxAndFeeItem
					{
						isAmountFinancedBased = item2.Value.isAmountFinancedBased,
						isAdvanced = item2.Value.isAdvanced,
						Type = item2.Value.Type,
						strongType = item2.Value.strongType,
						Percent = item2.Value.Percent,
						amountTaxed = item2.Value.amountTaxed,
						Tax = item2.Value.Tax,
						Total = item2.Value.Total,
						municipalityTaxPartItems = item2.Value.municipalityTaxPartItems?.Select(f => new MunicipalityTaxPartItem
						{
							municipalityTaxPart = f.municipalityTaxPart,
							taxAmount = f.taxAmount,
							taxRate = f.taxRate
						}).ToList()
					});
				}
			}
			// Totals are assigned after the items are in place, which the internal setters allow
			// from this assembly.
			tgt.totalTax = src.totalTax;
            tgt.maxTaxRate = src.maxTaxRate;
            tgt.totalAmountTaxed = src.totalAmountTaxed;
            tgt.totalAdvanced = src.totalAdvanced;
            tgt.totalNotAdvanced = src.totalNotAdvanced;
            tgt.totalAmountFinancedBased = src.totalAmountFinancedBased;
            tgt.Total = src.Total;

            return tgt;
        }

        /// <summary>
        /// A null src returns null even when tgt is given. A type absent from src returns tgt
        /// unchanged, which may be null. Otherwise items are added into tgt, or into a new
        /// TaxAndFee when tgt is null.
        /// </summary>
        public static TaxAndFee copy(this TaxAndFee src, TaxAndFee tgt, TaxAndFeeTypeEnum type, bool? isAdvanced = default(bool?))
        {
			if (src == null) { return null; }
            var items = src.getItems(type);
            if (items == null) { return tgt; }
            TaxAndFee trg = tgt ?? new TaxAndFee();
            foreach (var i in items)
            {
                // getItems filters through getItemsSmart, so placeholder items are skipped when
                // named ones exist for the type. Placeholder items have a null Type, so Add puts
                // them back under the same "_<type>_" key. The isAdvanced override only takes
                // effect for keys new to the target, because Add keeps the stored flag on a
                // replacement.
                trg.Add(i.isAmountFinancedBased, i.strongType, isAdvanced ?? i.isAdvanced, i.Percent, i.amountTaxed, i.Tax, i.Total, i.Type);
            }
            return trg;
        }
	}

    public static class TaxAndFeeDescription
    {
        public static string taxString(this TaxAndFeeItem tfi, ScanContext sctx, Deal deal)
        {
            if (tfi == null) { return null; }
            // Uses the unwrapTaxItem hook's text when the hook is set and returns non-null.
            // Otherwise it falls back to tfi.Type, then to getDescription().
            string d = (sctx.unwrapTaxItem != null)? sctx.unwrapTaxItem(sctx, deal, tfi) : null;
            if (d == null) { d = tfi.Type ?? tfi.getDescription(); }
            // Percent is a fraction shown as a percentage with two to four decimals. For example,
            // 0.0625 becomes "6.25%", 0.07 becomes "7.00%" and 0.062575 becomes "6.2575%". A zero
            // Percent returns the description alone.
            return (tfi.Percent != 0)? d + " @ " + (tfi.Percent * 100).ToString("0.00##") + "%": d;
        }
    }
}
