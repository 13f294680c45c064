/*
 * Checks smaller helpers against fixed results. These are the vehicle description text, the
 * commercial fee for trucks by market and curb weight, summing equipment cost, joining lender
 * codes from a filter, Dictionary GetOrAdd, the JToken emptiness test, and a Json.NET contract
 * resolver that orders properties.
 */
using System;
using System.Collections.Generic;
using DALVORO.Core;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using C = DALVORO.Core.DalvoroConstants;

namespace DALVORO.Core.Tests
{
    public class VehicleAndExtensionTests
    {
        [Fact]
        public void VehicleDescriptionJoinsYearConditionMakeModelAndNumber()
        {
            var vehicle = new VehicleItem { yearDisplay = "2021.5", isNew = false, make = "Ford", model = "F-150", shortDescription = "XL", modelNumber = "F1C" };
            // The year display is used as given, isNew false shows "USED", and the model number is
            // wrapped in parentheses.
            Assert.Equal("2021.5 USED Ford F-150 XL (F1C)", vehicle.VehicleDescription());
        }

        [Fact]
        public void CommercialFeeAppliesToCaliforniaTrucksByCurbWeight()
        {
            var truck = new VehicleItem { isTruck = true, curbWeight = 4500 };
            // The same truck pays 80 at curb weight 4500 in SCA, nothing in CO, 24 at 3000 in NCA,
            // and nothing above 10000. An SUV pays nothing.
            Assert.Equal(80, truck.GetCommercialFee(C.LegacyMarketEnum.SCA));
            Assert.Equal(0, truck.GetCommercialFee(C.LegacyMarketEnum.CO));
            truck.curbWeight = 3000;
            Assert.Equal(24, truck.GetCommercialFee(C.LegacyMarketEnum.NCA));
            truck.curbWeight = 10001;
            Assert.Equal(0, truck.GetCommercialFee(C.LegacyMarketEnum.SDC));
            var suv = new VehicleItem { isTruck = true, isSUV = true, curbWeight = 4500 };
            Assert.Equal(0, suv.GetCommercialFee(C.LegacyMarketEnum.SCA));
        }

        [Fact]
        public void CostOfAddsSumsEquipmentCost()
        {
            var vehicle = new DalvoroRequestVehicle
            {
                Equipment = new[] { new DalvoroVehicleAdd { Cost = 300, Price = 500 }, new DalvoroVehicleAdd { Cost = 450, Price = 900 } }
            };
            // Only Cost is summed, 300 + 450 = 750; Price is ignored, and a vehicle without
            // equipment gives 0.
            Assert.Equal(750, vehicle.getCostOfAdds());
            Assert.Equal(0, new DalvoroRequestVehicle().getCostOfAdds());
        }

        [Fact]
        public void OnlyLenderCodeListsDistinctNonEmptyCodes()
        {
            var filter = new DalvoroRequestFilter
            {
                useOnlyLender = new[]
                {
                    new LenderNameCodeTier { Code = new[] { new LenderCode { Code = "A" }, new LenderCode { Code = "" }, null } },
                    null,
                    new LenderNameCodeTier(),
                    new LenderNameCodeTier { Code = new[] { new LenderCode { Code = "B" }, new LenderCode { Code = "A" } } },
                }
            };
            // Null tiers, tiers without codes, null entries and empty codes are skipped, and
            // duplicates are dropped in first-seen order. No list gives null, and an empty list
            // gives an empty string.
            Assert.Equal("A,B", filter.composeOnlyLenderCode());
            Assert.Null(new DalvoroRequestFilter().composeOnlyLenderCode());
            Assert.Equal("", new DalvoroRequestFilter { useOnlyLender = new LenderNameCodeTier[0] }.composeOnlyLenderCode());
        }

        [Fact]
        public void GetOrAddCreatesAValueOnlyForAMissingKey()
        {
            var map = new Dictionary<int, List<string>>();
            var calls = 0;
            // The factory runs only for a missing key; the overload without a factory still
            // creates a new value for key 2.
            var first = map.GetOrAdd(1, () => { calls++; return new List<string>(); });
            Assert.Same(first, map.GetOrAdd(1, () => { calls++; return new List<string>(); }));
            Assert.Equal(1, calls);
            Assert.NotSame(first, map.GetOrAdd(2));
            Assert.Equal(2, map.Count);
        }

        [Fact]
        public void JTokenIsNullOrEmpty()
        {
            // Null, JSON null, empty containers and whitespace-only strings count as empty;
            // numbers, including 0, and non-empty arrays do not.
            Assert.True(((JToken)null).IsNullOrEmpty());
            Assert.True(JToken.Parse("[]").IsNullOrEmpty());
            Assert.True(JToken.Parse("{}").IsNullOrEmpty());
            Assert.True(JToken.Parse("\"  \"").IsNullOrEmpty());
            Assert.True(JToken.Parse("null").IsNullOrEmpty());
            Assert.False(JToken.Parse("\"x\"").IsNullOrEmpty());
            Assert.False(JToken.Parse("0").IsNullOrEmpty());
            Assert.False(JToken.Parse("1.5").IsNullOrEmpty());
            Assert.False(JToken.Parse("[0]").IsNullOrEmpty());
        }

        [Fact]
        public void OrderedContractResolverSortsPropertiesByName()
        {
            var settings = new JsonSerializerSettings { ContractResolver = new OrderedContractResolver() };
            // Properties are written in name order regardless of declaration order.
            Assert.Equal("{\"Alpha\":2,\"Mike\":3,\"Zulu\":1}", JsonConvert.SerializeObject(new { Zulu = 1, Alpha = 2, Mike = 3 }, settings));
        }
    }
}
