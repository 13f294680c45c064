/*
 * One group of label/value items within a section. Add formats values into strings. The encoding
 * passes register the group's name and items in the shared string table, build a layout string of
 * section index, group name index and item hashes, and record its position in hashIdx, while
 * encode stores the items' value indices in Value. decode reverses this from hashIdx and Value and
 * also sets the section's Description.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Newtonsoft.Json;

namespace DALVORO.Core
{
    public class UIGroup
    {
       
        /// <summary>
        /// Only hashIdx and Value are serialized; Name and the items come back through decode.
        /// </summary>
        [JsonIgnore]
        public string Name;
        private int nameidx;
        [JsonProperty("hi")]
        public int hashIdx { get; set; }
        private string hash = null;

        [JsonProperty("v")]
        public int[] Value { get; set; }
        private List<UIItem> item = new List<UIItem>();
        public int Count()
        {
            return item.Count;
        }
        public UIItem getItem(int index)
        {
            if (index >= 0 && index < item.Count)
                return item[index];
            else
                return null;
        }
        public IEnumerable<UIItem> getItems() { return item; }
        public void Add(string name, object value, UIItem.SubkindEnum subkind = UIItem.SubkindEnum.Normal, UIItem.KindEnum kind = UIItem.KindEnum.Normal, string descriptionValue = null, string symbol = null, string proposal = null, int? id = null)
        {

            // Only a double becomes currency text; other types, such as an int, use ToString, and
            // null stays null.
            Func<string> fvalue = () =>
            {
                if (value is double)
                    return ((double)value).ToString("C", currencyFormat);
                else
                    return value?.ToString();
            };


            item.Add(new UIItem()
            {
                Name = name,
                Value = fvalue(),
                Kind = kind,
                subKind = subkind,
                descriptionValue = descriptionValue,
                Symbol = symbol,
                Proposal = proposal,
                Id = id
            });
        }
        public static readonly NumberFormatInfo currencyFormat = CreateCurrencyFormat();

        private static NumberFormatInfo CreateCurrencyFormat()
        {
            var format = (NumberFormatInfo)CultureInfo.CreateSpecificCulture("en-US").NumberFormat.Clone();
            // Pattern 1 puts the minus sign before the symbol: 1234.5 gives $1,234.50 and -1234.5
            // gives -$1,234.50.
            format.CurrencyNegativePattern = 1;
            return format;
        }

        /// <summary>
        /// Shortcut for a Normal item whose third argument is the proposal.
        /// </summary>
        public void Add(string name, object value, string proposal, string symbol=null,int? id=null)
        {
            Add(name, value, UIItem.SubkindEnum.Normal, UIItem.KindEnum.Normal, null, symbol, proposal, id);
        }

        public void putYourProperties(Action<string> handle)
        {
            handle(Name);

            item.ForEach(i=>i.putYourProperties(handle));
        }

        public void indexYourProperties(Func<string, int> handle)
        {
            nameidx = handle(Name);
            item.ForEach(i=>i.indexYourProperties(handle));
        }
        /// <summary>
        /// Must run after indexYourProperties, since getHash reads name indices; the string is
        /// stored so indexYourHash can look it up.
        /// </summary>
        public void putYourHash(int sectionnameidx, Action<string> handle)
        {
            StringBuilder result = new StringBuilder();
            result.Append(sectionnameidx);
            result.Append("^");
            result.Append(getHash());

            hash = result.ToString();

            handle(hash);
        }
        public void indexYourHash(Func<string, int> handle)
        {
            hashIdx=handle(hash);
        }


        /// <summary>
        /// Example: group name index 7 with items 4||||0|1 and 5||||0|0 yields
        /// 7^4||||0|1\r5||||0|0\r, and putYourHash then prefixes the section index, such as 3^.
        /// </summary>
        private string getHash()
        {
            StringBuilder result = new StringBuilder();
            item.ForEach(i =>
            {
                result.Append(i.getHash());
                result.Append('\r');//Group item separator
            });

            result.Insert(0, '^'); // groupNameIdx^group hash
            result.Insert(0, nameidx);

            return result.ToString();
        }
        /// <summary>
        /// Value indices are kept out of the layout hash, so groups that differ only in values
        /// share one Hash entry.
        /// </summary>
        public void encode()
        {
            //Value
            Value = item.Select(f => f.valueIdx).ToArray();
          
        }

        public void decode(UISection section, Func<int,string> handleName, Func<int, string> handleHash)
        {
            // Splits into section name index, group name index and the item hashes; an index of -1
            // decodes to null.
            List<string> h = handleHash(hashIdx).Split('^').ToList();
            section.Description = handleName(int.Parse(h[0]));
            Name = handleName(int.Parse(h[1]));

            h = h[2].Split(new char[] { '\r' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            item = new List<UIItem>();
            // Items are rebuilt from Value and paired by position with the item hashes, so both
            // must have the same count; an empty group has neither.
            for (int v = 0; v < Value?.Length; v++) item.Add(new UIItem() {Value= handleName(Value[v]) });
            
            
            int idx = 0;
            item.ForEach(i=> {
                i.decode(h[idx++], handleName); 
            });
            
        }


    }
    
}
