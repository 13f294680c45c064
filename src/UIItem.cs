/*
 * One label/value cell of a UI group. Its five strings are offered to the shared string table and
 * replaced by indices; getHash packs every index except the value's, plus Kind and subKind, so the
 * value travels separately through valueIdx. decode reverses getHash, while Value itself is set by
 * the group.
 */
using System;
using System.Linq;

namespace DALVORO.Core
{
    public class UIItem
    {
        public enum KindEnum
        {
            Normal,
            DescriptionTitle,
            ValueTitle,
            Summary
        }

        public enum SubkindEnum
        {
            Normal,
            Negative,
            Positive,
            NegativeBlink,
            PositiveBlink,
            Banner,
            Silver,
        }

        public string Name;
        public int nameIdx { get; set; }
        public string descriptionValue;
        public int descriptionValueIdx { get; set; }
        public string Symbol;
        public int symbolIdx { get; set; }
        public string Value;
        public int valueIdx { get; set; }
        public string Proposal;
        public int proposalIdx { get; set; }
        
        
        public int? Id;
        public KindEnum Kind;
        public SubkindEnum subKind;

        /// <summary>
        /// Nulls are passed on too; the container's handler ignores null and empty strings.
        /// </summary>
        public void putYourProperties(Action<string> handle)
        {
            handle(Name);
            handle(descriptionValue);
            handle(Symbol);
            handle(Value);
            handle(Proposal);
        }

        public void indexYourProperties(Func<string,int> handle)
        {
            nameIdx = handle(Name);
            descriptionValueIdx = handle(descriptionValue);
            symbolIdx = handle(Symbol);
            valueIdx = handle(Value);
            proposalIdx = handle(Proposal);
        }

        /// <summary>
        /// Example: name index 4, no description, symbol or proposal, Kind Normal and subKind
        /// Negative give 4||||0|1; an index of -1 becomes an empty field.
        /// </summary>
        public string getHash()
        {
            Func<int, string> s = (int idx) =>
             {
                 return idx == -1 ? "" : idx.ToString();
             };

            return  $"{s(nameIdx)}|{s(descriptionValueIdx)}|{s(symbolIdx)}|{s(proposalIdx)}|{((int)this.Kind)}|{((int)this.subKind)}";
        }


        public void decode(string hash, Func<int, string> handleName)
        {
            // Empty fields fail TryParse and become -1, which the lookup maps to null; the hash
            // needs six fields or reading h[5] throws.
            int[] h = hash.Split('|').Select(f => 
            {
                return int.TryParse(f, out var _h) ? _h : -1;
            }).ToArray();

            Name = handleName(h[0]);
            descriptionValue = handleName(h[1]);
            Symbol = handleName(h[2]);
            Proposal = handleName(h[3]);
            Kind = (KindEnum)(h[4]);
            subKind = (SubkindEnum)(h[5]);

        }

    }
}
