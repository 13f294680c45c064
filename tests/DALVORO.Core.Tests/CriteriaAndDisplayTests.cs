/*
 * Checks that CriteriaFieldsRetail reads credit fields from a request's retail customer by field
 * name, and resets or keeps them as the request allows. Also checks that CriteriaGroupRetail keeps
 * criteria per key in the order they were added. The display tests build UIContainer trees, pass
 * them through encode, a JSON round trip and decode, and compare them with Flatten as one string
 * per item. Field and Request shorten name lookups and request setup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DALVORO.Core;
using Newtonsoft.Json;
using Xunit;

namespace DALVORO.Core.Tests
{
    public class CriteriaAndDisplayTests
    {
        /// <summary>
        /// The name goes through getFieldIndex, and an unknown or null name gives index 0, whose
        /// value is null. A misspelled field name therefore reads as null and does not throw.
        /// </summary>
        static object Field(CriteriaFieldsRetail fields, string name) => fields.getFieldValue(CriteriaFieldsRetail.getFieldIndex(name));

        /// <summary>
        /// Passing null yields a retail part with no customer, which the reset case below relies
        /// on.
        /// </summary>
        static DalvoroRequest Request(DalvoroRequestCustomer customer) => new DalvoroRequest { Retail = new DalvoroRequestRetail { Customer = customer } };

        [Fact]
        public void ReadsRetailCreditCriteriaFieldsFromARequest()
        {
            var fields = new CriteriaFieldsRetail();
            // A first bureau date 95 days before today is expected to read as 3 in
            // timeincreditbureau.
            fields.consumeRequest(Request(new DalvoroRequestCustomer
            {
                creditScore = 720, monthlyIncome = 5000, MonthlyPayments = 1500, FirstDateInCreditBureau = DateTime.UtcNow.Date.AddDays(-95),
                Chapter13 = DalvoroCustomerBankruptcyType.Discharged, MilitaryRank = "E5", IsUSCitizen = false, HasPriorAutoCredit = true,
            }));
            Assert.Equal(720, Field(fields, "CreditScore"));
            // beconscore is expected to mirror the credit score.
            Assert.Equal(720, Field(fields, "beconscore"));
            // 1500 monthly payments over 5000 income, times 100, gives the expected 30.0.
            Assert.Equal(30.0, Field(fields, "debttoincomeratio"));
            Assert.Equal(1500.0, Field(fields, "debt"));
            Assert.Equal(3, Field(fields, "timeincreditbureau"));
            // A discharged chapter 13 status reads as 1.
            Assert.Equal(1, Field(fields, "chapter13bankruptcystatus"));
            Assert.Equal("E5", Field(fields, "militaryrank"));
            Assert.Equal(false, Field(fields, "isuscitizen"));
            Assert.Equal(true, Field(fields, "haspriorautocredit"));
            Assert.Equal(0, Field(fields, "totaljudgementsoverperiod"));
            Assert.Equal(0, CriteriaFieldsRetail.getFieldIndex("unknown"));
            Assert.Equal(0, CriteriaFieldsRetail.getFieldIndex(null));
            Assert.Null(fields.getFieldValue(0));
            // An index past the field table also reads as null instead of throwing.
            Assert.Null(fields.getFieldValue(35));

            // A request without retail data keeps the values; one without a customer gives defaults.
            fields.consumeRequest(new DalvoroRequest());
            // With no Retail part, the 720 read earlier is kept.
            Assert.Equal(720, Field(fields, "creditscore"));
            fields.consumeRequest(Request(null));
            Assert.Equal(0, Field(fields, "creditscore"));
            Assert.Equal(0, Field(fields, "debttoincomeratio"));
            // isuscitizen returns to true even though the previous customer set it false.
            Assert.Equal(true, Field(fields, "isuscitizen"));
            Assert.Equal(0, Field(fields, "timeincreditbureau"));

            var groups = new CriteriaGroupRetail();
            groups.Add(1, new CriteriaRetail { Id = 10 });
            groups.Add(1, new CriteriaRetail { Id = 11 });
            groups.Add(2, new CriteriaRetail { Id = 20 });
            // Criteria under one key keep the order in which they were added.
            Assert.Equal(new[] { 10, 11 }, groups.Group[1].Select(c => c.Id));
            Assert.Single(groups.Group[2]);
        }

        [Fact]
        public void JointIncomeIsReadFromTheCustomer()
        {
            var fields = new CriteriaFieldsRetail();
            fields.consumeRequest(Request(new DalvoroRequestCustomer { GrossMonthlyIncomeJoint = 8000 }));
            Assert.Equal(8000.0, Convert.ToDouble(Field(fields, "grossmonthlyincomejoint")));
            fields.consumeRequest(Request(null));
            Assert.Equal(0.0, Convert.ToDouble(Field(fields, "grossmonthlyincomejoint")));
        }

        /// <summary>
        /// The encode call must come before serialization and the decode call after
        /// deserialization. The returned tree is a fresh object, not the one passed in.
        /// </summary>
        static UIContainer RoundTrip(UIContainer container)
        {
            container.encode();
            var back = JsonConvert.DeserializeObject<UIContainer>(JsonConvert.SerializeObject(container));
            back.decode();
            return back;
        }

        /// <summary>
        /// Each item is prefixed with its deal's index n and carries every display attribute, so
        /// comparing the lists checks order and all fields at once.
        /// </summary>
        static IEnumerable<string> Flatten(UIContainer container) =>
            container.getItems().SelectMany((d, n) => d.getItems().SelectMany(s => s.getItems().SelectMany(g => g.getItems().Select(i =>
                $"{n}|{s.Description}|{g.Name}|{i.Name}|{i.Value}|{i.descriptionValue}|{i.Symbol}|{i.Proposal}|{i.Kind}|{i.subKind}"))));

        [Fact]
        public void PacksDisplayDataForTransferAndUnpacksIt()
        {
            var container = new UIContainer();
            foreach (var n in new[] { 1, 2 })
            {
                var summary = new UISection { Description = "Summary" };
                var payment = new UIGroup { Name = "Payment" };
                // At n = 1, the value 412.5 is expected to show as "$412.50".
                payment.Add("Monthly", 412.5 * n, UIItem.SubkindEnum.Positive, UIItem.KindEnum.Summary, "per month", "$", "Lower it");
                payment.Add("Term", 36 * n, "Proposal " + n);
                // An empty value and a null proposal must also survive the round trip.
                payment.Add("Note", "", null);
                summary.Add(payment);
                var taxes = new UISection { Description = "Taxes" + n };
                var group = new UIGroup { Name = "Sales" };
                group.Add("Rate", -5.5, UIItem.SubkindEnum.NegativeBlink, UIItem.KindEnum.ValueTitle);
                taxes.Add(group);
                var deal = new UIDeal();
                deal.Add(summary);
                deal.Add(taxes);
                // Add returns the new deal's index, which is 0 and then 1.
                Assert.Equal(n - 1, container.Add(deal));
            }
            var expected = Flatten(container).ToList();
            var back = RoundTrip(container);

            Assert.Equal(2, back.Count());
            Assert.Equal(expected, Flatten(back));
            Assert.Contains("0|Summary|Payment|Monthly|$412.50|per month|$|Lower it|Summary|Positive", Flatten(back));
            // The value -5.5 shows as "-$5.50", and the unset description, symbol and proposal
            // come back blank.
            Assert.Contains("1|Taxes2|Sales|Rate|-$5.50||||ValueTitle|NegativeBlink", Flatten(back));
            // The encoded dictionary holds no duplicate strings.
            Assert.Equal(container.Dictionary.Distinct().Count(), container.Dictionary.Length);
            // Asking past the last deal gives null.
            Assert.Null(back.getItem(2));
        }

        [Fact]
        public void StringsThatTheCultureSortsAlikeKeepTheirOwnSlots()
        {
            var group = new UIGroup { Name = "G" };
            group.Add("ab", 1.0);
            // The second name contains a soft hyphen, which culture-aware comparison can treat as
            // equal to "ab". Both names must still come back as separate strings.
            group.Add("a\u00ADb", 2.0);
            var section = new UISection { Description = "S" };
            section.Add(group);
            var deal = new UIDeal();
            deal.Add(section);
            var container = new UIContainer();
            container.Add(deal);
            var names = RoundTrip(container).getItem(0).getItems().Single().getItems().Single().getItems().Select(i => i.Name);
            Assert.Equal(new[] { "ab", "a\u00ADb" }, names);
        }
    }
}
