/*
 * Reads a scan request from request.json beside the executable, deep-copies it, and fills retail
 * credit criteria from the copy. It then builds a tax and fee list and nests each item under a
 * group, section, deal and container. The container is encoded, serialized to JSON, deserialized
 * and decoded, and every item is printed. Encoding before serializing and decoding after
 * deserializing follow the same order as the round-trip test.
 */
using System;
using System.IO;
using DALVORO.Core;
using Newtonsoft.Json;

// Uses the library as a caller does: reads a scan request, copies it, reads credit criteria,
// keeps taxes and fees, and packs them as display data for transfer.
var json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "request.json"));
var request = JsonConvert.DeserializeObject<DalvoroRequest>(json);
var copy = request.deepCopy();
Console.WriteLine($"Request {copy.Account}, tax market {copy.taxMarket} ({copy.taxMarket.toStateString()})");

var criteria = new CriteriaFieldsRetail();
criteria.consumeRequest(copy);
foreach (var field in new[] { "creditscore", "debttoincomeratio" })
    Console.WriteLine($"  {field}: {criteria.getFieldValue(CriteriaFieldsRetail.getFieldIndex(field))}");

var taxes = new TaxAndFee();
// A rate of 0.0725 on 30000 gives 2175, the amount passed in both of the last two positions.
taxes.Add(false, TaxAndFeeTypeEnum.salesTax, false, 0.0725, 30000, 2175, 2175);
taxes.Add(false, TaxAndFeeTypeEnum.registrationFee, false, 0, 0, 0, 385.5);
Console.WriteLine($"Taxes and fees total: {taxes.Total.tocurrency()}");

var group = new UIGroup { Name = "Taxes and Fees" };
foreach (var item in taxes.getItemsSmart())
    group.Add(item.getDescription(), item.Total);
var section = new UISection { Description = "Deal Summary" };
section.Add(group);
var deal = new UIDeal();
deal.Add(section);
var container = new UIContainer();
container.Add(deal);
container.encode();

var packed = JsonConvert.SerializeObject(container);
Console.WriteLine($"Packed: {packed}");
var unpacked = JsonConvert.DeserializeObject<UIContainer>(packed);
unpacked.decode();
// The container holds one deal, so index 0 reaches everything added above.
foreach (var s in unpacked.getItem(0).getItems())
    foreach (var g in s.getItems())
        foreach (var i in g.getItems())
            Console.WriteLine($"  {s.Description} / {g.Name} / {i.Name}: {i.Value}");
