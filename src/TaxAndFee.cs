/*
 * Keeps a ledger of tax and fee items grouped first by type enum and then by a string key, with
 * running totals kept up to date by Add and Remove and reset by Clear. Add inserts or replaces the
 * item under its key, taking out the old amounts before adding the new ones; Remove takes out the
 * removed item's amounts. Both then recompute maxTaxRate from Items. The query methods read Items
 * directly, and getItemsSmart hides placeholder-keyed entries wherever a type also has named ones.
 * The static taxItems and salesTaxItems sets decide which types count as tax and as sales tax.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core
{
    public class TaxAndFee
    {
        /// <summary>
        /// The inner key is the item's Type, or "_&lt;type&gt;_" when Add is given no Type. Items
        /// is a public field, so writing to it directly leaves all the running totals unchanged.
        /// </summary>
        public Dictionary<TaxAndFeeTypeEnum, Dictionary<string, TaxAndFeeItem>> Items
            = new Dictionary<TaxAndFeeTypeEnum, Dictionary<string, TaxAndFeeItem>>();

        /// <summary>
        /// Used by getMaxSalesTaxRate, getTaxItems, getNonTaxNonRegistrationNonCustomFeeItems and
        /// getTotalTax. The set is static and public, so a change to it affects every instance.
        /// </summary>
        public static HashSet<TaxAndFeeTypeEnum> taxItems = new HashSet<TaxAndFeeTypeEnum> {
            TaxAndFeeTypeEnum.docStampTax,
            TaxAndFeeTypeEnum.cityTax,
            TaxAndFeeTypeEnum.countyTax,
            TaxAndFeeTypeEnum.salesTax,
            TaxAndFeeTypeEnum.warrantyTax,
            TaxAndFeeTypeEnum.inventoryTax,
            TaxAndFeeTypeEnum.supplementalTitleFee,
            TaxAndFeeTypeEnum.tireFee,
            TaxAndFeeTypeEnum.stateTax,
            TaxAndFeeTypeEnum.stateBusinessTax,
            TaxAndFeeTypeEnum.stateAftermarketTax,
            TaxAndFeeTypeEnum.localTax,
            TaxAndFeeTypeEnum.localBusinessTax,
            TaxAndFeeTypeEnum.localBusinessAftermarketTax,
            TaxAndFeeTypeEnum.localAftermarketTax,
            TaxAndFeeTypeEnum.singleArticleTax,
            TaxAndFeeTypeEnum.rtaTax,
            TaxAndFeeTypeEnum.rtdTax,
            TaxAndFeeTypeEnum.catTax,
            TaxAndFeeTypeEnum.bpolTax,
            TaxAndFeeTypeEnum.flatTax,
            TaxAndFeeTypeEnum.cityFlatTax,
            TaxAndFeeTypeEnum.countyFlatTax,
            TaxAndFeeTypeEnum.stateFlatTax,
            TaxAndFeeTypeEnum.bandoTax,
            TaxAndFeeTypeEnum.propertyTax,
            TaxAndFeeTypeEnum.PSTTax,
            TaxAndFeeTypeEnum.GSTTax,
            TaxAndFeeTypeEnum.luxuryTax
        };

        /// <summary>
        /// Every member here is also in taxItems. Used by getSumSalesTaxRate and by the fallback in
        /// getTotalSalesTax.
        /// </summary>
        public static HashSet<TaxAndFeeTypeEnum> salesTaxItems = new HashSet<TaxAndFeeTypeEnum> {
            TaxAndFeeTypeEnum.cityTax,
            TaxAndFeeTypeEnum.countyTax,
            TaxAndFeeTypeEnum.stateTax,
            TaxAndFeeTypeEnum.cityFlatTax,
            TaxAndFeeTypeEnum.countyFlatTax,
            TaxAndFeeTypeEnum.stateFlatTax,
            TaxAndFeeTypeEnum.salesTax,
            TaxAndFeeTypeEnum.rtdTax,
            TaxAndFeeTypeEnum.rtaTax,
            TaxAndFeeTypeEnum.catTax,
            TaxAndFeeTypeEnum.PSTTax,
            TaxAndFeeTypeEnum.GSTTax,
            TaxAndFeeTypeEnum.luxuryTax
        };

        /// <summary>
        /// Set only by Add, Remove and Clear in this class, and always to getMaxSalesTaxRate() or
        /// to 0. The internal setter lets TaxAndFeeDeepCopy assign it directly.
        /// </summary>
        public double maxTaxRate { get; internal set; }
        public double totalTax { get; internal set; }
        public double totalAmountTaxed { get; internal set; }
        public double totalAdvanced { get; internal set; }
        /// <summary>
        /// As long as only Add, Remove and Clear change the totals, totalAdvanced plus
        /// totalNotAdvanced equals Total. Each item's Total goes into exactly one of those two and
        /// also into Total.
        /// </summary>
        public double totalNotAdvanced { get; internal set; }
        /// <summary>
        /// Holds the part of Total that comes from items whose stored isAmountFinancedBased flag is
        /// true.
        /// </summary>
        public double totalAmountFinancedBased { get; internal set; }

        public double Total { get; internal set; }

        /// <summary>
        /// Empties Items and sets every running total back to zero.
        /// </summary>
        public void Clear()
        {
            Items.Clear();
            Total = totalTax = totalAmountTaxed = totalAdvanced = totalNotAdvanced = totalAmountFinancedBased = maxTaxRate = 0;
        }

        /// <summary>
        /// Does nothing if the type or key is absent. With a null or empty Type, it removes
        /// whichever entry the inner dictionary enumerates first, which may be the placeholder or a
        /// named entry. The emptied inner dictionary stays in Items, so getStrongTypes still lists
        /// the type.
        /// </summary>
        public void Remove(TaxAndFeeTypeEnum strongType, string Type = null)
        {
            Dictionary<string, TaxAndFeeItem> d;
            if (!Items.TryGetValue(strongType, out d))
                return;
            TaxAndFeeItem t = null;
            if (String.IsNullOrEmpty(Type))
            {
                if (d.Count == 0)
                    return;
                // ElementAt(0) and First() read the same first position of one unchanged
                // dictionary, so the value taken and the key removed belong to the same entry.
                t = d.Values.ElementAt(0);
                d.Remove(d.Keys.First());
            }
            else
            {
                if (!d.TryGetValue(Type, out t))
                    return;
                d.Remove(Type);
            }

            this.totalTax -= t.Tax;
            this.totalAmountTaxed -= t.amountTaxed;
            // Uses the stored item's flag, as Add does.
            if (t.isAmountFinancedBased)
                this.totalAmountFinancedBased -= t.Total;
            if (t.isAdvanced)
                this.totalAdvanced -= t.Total;
            else
                this.totalNotAdvanced -= t.Total;
            this.Total -= t.Total;
            // Recomputed over all of Items rather than adjusted, because the removed entry may or
            // may not have been the one setting the maximum.
            this.maxTaxRate = getMaxSalesTaxRate();
        }

        public void Add(bool isAmountFinancedBased, TaxAndFeeTypeEnum strongType, bool isAdvanced, double Percent, double amountTaxed, double Tax, double Total, string Type = null)
        {
            // The item is only built when the key is new. A replacement reuses the stored object
            // and overwrites its amounts in place.
            Func<TaxAndFeeItem> createTaxItem = () =>
                new TaxAndFeeItem { isAmountFinancedBased = isAmountFinancedBased, isAdvanced = isAdvanced, Percent = Percent, strongType = strongType, amountTaxed = amountTaxed, Tax = Tax, Total = Total, Type = Type };

            Dictionary<string, TaxAndFeeItem> ht;
            if(!Items.TryGetValue(strongType, out ht))
            {
                ht = new Dictionary<string, TaxAndFeeItem>();
                Items.Add(strongType, ht);
            }

            TaxAndFeeItem t = null;
            bool isnew = false;
            // For example, salesTax with no Type is stored under "_salesTax_", while a later call
            // with Type "State" creates a separate entry beside it.
            var Key = String.IsNullOrEmpty(Type) ? "_" + strongType.ToString() + "_" : Type;
            if (!ht.TryGetValue(Key, out t))
            {
                t = createTaxItem();
                ht.Add(Key, t);
                isnew = true;
            }
            // On replacement, the old amounts are taken out before the new ones are added, so the
            // totals count each key once. isAdvanced and isAmountFinancedBased are kept from the
            // first Add for that key, and the stored flags decide which totals move.
            if (!isnew)
            {
                this.totalTax -= t.Tax;
                this.totalAmountTaxed -= t.amountTaxed;
                if (t.isAmountFinancedBased)
                    this.totalAmountFinancedBased -= t.Total;
                if (t.isAdvanced)
                    this.totalAdvanced -= t.Total;
                else
                    this.totalNotAdvanced -= t.Total;
                this.Total -= t.Total;
            }
            t.amountTaxed = amountTaxed;
            t.Tax = Tax;
            t.Total = Total;
            t.Percent = Percent;
            // For example, a first Add with Total 100 and isAdvanced true gives totalAdvanced 100.
            // A second Add on the same key with Total 120 and isAdvanced false subtracts 100 and
            // adds 120 back to totalAdvanced, giving 120, because the stored flag is still true;
            // totalNotAdvanced stays 0.
            this.totalTax += t.Tax;
            this.totalAmountTaxed += t.amountTaxed;
            if (t.isAmountFinancedBased)
                this.totalAmountFinancedBased += t.Total;
            if (t.isAdvanced)
                this.totalAdvanced += t.Total;
            else
                this.totalNotAdvanced += t.Total;
            this.Total += t.Total;
            this.maxTaxRate = getMaxSalesTaxRate();
        }

        /// <summary>
        /// If the salesTax entries have a nonzero summed Total, it returns the sum of their Percent
        /// values. Otherwise it sums Percent over the other sales-tax types, leaving salesTax out.
        /// For example, salesTax with Total 0 plus cityTax 0.01 and stateTax 0.05 gives 0.06.
        /// Placeholder and named entries are both counted.
        /// </summary>
        public double getSumSalesTaxRate()
        {
            if(this.Items.ContainsKey(TaxAndFeeTypeEnum.salesTax))
            {
                if (this.Items[TaxAndFeeTypeEnum.salesTax].Values.Sum(z => z.Total) != 0)
                    return this.Items[TaxAndFeeTypeEnum.salesTax].Values.Sum(z => z.Percent);
            }
            return this.Items.Where(f => salesTaxItems.Contains(f.Key) && f.Key != TaxAndFeeTypeEnum.salesTax).Sum(f => f.Value.Values.Sum(z => z.Percent));
        }

        public double getMaxSalesTaxRate()
        {
            // Only the first entry's Percent of each tax type is considered. DefaultIfEmpty adds a
            // default pair whose null Value maps to 0, so a ledger with no tax types returns 0
            // rather than making Max throw.
            return this.Items.Where(f => taxItems.Contains(f.Key)).DefaultIfEmpty().Max(f => f.Value?.Values?.FirstOrDefault()?.Percent ?? 0);
        }

        public IEnumerable<TaxAndFeeItem> getTaxItems()
        {
            // Because it goes through getItemsSmart, placeholder entries are left out for any tax
            // type that also has named entries.
            return this.getItemsSmart().Where(f => taxItems.Contains(f.strongType));
        }

        public IEnumerable<TaxAndFeeItem> getNonTaxNonRegistrationNonCustomFeeItems()
        {
            // Keeps only the items outside taxItems that are neither customFee nor
            // registrationFee, again after getItemsSmart filtering.
            return this.getItemsSmart().Where(f => !taxItems.Contains(f.strongType) && f.strongType != TaxAndFeeTypeEnum.customFee && f.strongType != TaxAndFeeTypeEnum.registrationFee);
        }

        public double getTotalTax()
        {
            // Unlike getTaxItems, this sums every entry, placeholders included. So it can differ
            // from adding up the Totals returned by getTaxItems when a type holds both kinds of
            // entry.
            return this.Items.Where(f => taxItems.Contains(f.Key)).Sum(f => f.Value.Values.Sum(z => z.Total));
        }

        public double getTotalSalesTax()
        {
            if(this.Items.ContainsKey(TaxAndFeeTypeEnum.salesTax))
            {
                // A nonzero salesTax sum is returned alone. For example, salesTax 300 plus cityTax
                // 50 returns 300. If the sum is 0, the fallback below adds all sales-tax types,
                // salesTax included.
                var sum = this.Items[TaxAndFeeTypeEnum.salesTax].Values.Sum(z => z.Total);
                if (sum !=0)
                    return sum;
            }
            return this.Items.Where(f => salesTaxItems.Contains(f.Key)).Sum(f => f.Value.Values.Sum(z => z.Total));
        }

        public double getTotal(TaxAndFeeTypeEnum type)
        {
            // Returns 0 when the type is absent, and sums every entry of that type, placeholders
            // included.
            return this.Items.Where(f => f.Key == type).Sum(f => f.Value.Values.Sum(z => z.Total));
        }

        public TaxAndFeeItem getItem(TaxAndFeeTypeEnum type)
        {
            if (!this.Items.ContainsKey(type))
                return null;
            if (this.Items[type].Count == 0)
                return null;

            // Returns the first entry in the dictionary's enumeration, which may be the
            // placeholder or a named entry. It returns null when the type is missing or its
            // dictionary has been emptied by Remove.
            return this.Items[type].Values.FirstOrDefault();
        }

        public IEnumerable<TaxAndFeeItem> getItemsSmart()
        {
            var al = new List<TaxAndFeeItem>();
            foreach (var item in this.Items)
            {
                // For each type, if any key differs from "_<type>_", only those named entries are
                // kept; otherwise the placeholder entries are kept. For example, salesTax with
                // "_salesTax_" and "State" yields only "State". An empty inner dictionary
                // contributes nothing.
                var someItems = item.Value.Where(f => !f.Key.Equals("_" + item.Key.ToString() + "_"));
                if (someItems.Any())
                    al.AddRange(someItems.Select(f => f.Value));
                else
                    al.AddRange(item.Value.Values);
            }
            return al;
        }

        public IEnumerable<TaxAndFeeItem> getNonAdvanced()
        {
            // Filters on the isAdvanced flag stored on each item, which for a replaced key is the
            // one set by the first Add.
            return this.getItemsSmart().Where(f => !f.isAdvanced);
        }

        public IEnumerable<TaxAndFeeTypeEnum> getStrongTypes()
        {
            // Returns the live key collection of Items, including types whose dictionary Remove
            // has emptied.
            return this.Items.Keys;
        }

        public IEnumerable<TaxAndFeeItem> getItems(TaxAndFeeTypeEnum type)
        {
            // Returns null only when the type was never added. A type emptied by Remove yields an
            // empty sequence instead.
            if (!this.Items.ContainsKey(type))
                return null;
            return this.getItemsSmart().Where(f => f.strongType == type);
        }
    }
}
