/*
 * Describes one vehicle: identity, pricing, weights, body-type flags and classification.
 * yearDisplay keeps the shown year text and derives the integer year from it; VehicleDescription
 * builds a one-line summary; GetCommercialFee looks up a fee from curb weight for trucks in three
 * markets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;


namespace DALVORO.Core
{
    [Serializable]
    public class VehicleItem
    {
        public int id { get; set; }
        public string msCode { get; set; }
        public bool isNew { get; set; }
        public int year { get; set; }

        private string FyearDisplay;
        public string yearDisplay
        {
            get { return FyearDisplay; }
            // Setting yearDisplay overwrites year; setting year afterwards does not change
            // yearDisplay.
            set
            {
                FyearDisplay = value;

                if (string.IsNullOrEmpty(value))
                {
                    year = 0;
                    return;
                }

                string yearstr = FyearDisplay;
                // Only the part before the first dot is parsed, so 2021.5 gives 2021; text that
                // does not parse, such as 2021 Model, leaves year 0, as does null or empty text.
                int indexPoint = yearstr.IndexOf(".");
                if (indexPoint > -1)
                    yearstr = yearstr.Substring(0, indexPoint);

                int yearvalue;
                int.TryParse(yearstr, out yearvalue);
                year = yearvalue;
            }
        }
        public int makeId { get; set; }
        public int modelId { get; set; }
        public string shortDescription { get; set; }
        public string modelNumber { get; set; }
        public double gasGuzzlerValue { get; set; }
        public double MSRP { get; set; }
        public double invoice { get; set; }
        public double shipping { get; set; }
        public int grossVehicleWeightRating { get; set; }
        public int curbWeight { get; set; }

        public string make { get; set; }
        public string model { get; set; }

        public bool isDomestic { get; set; }
        public bool isCar { get; set; }
        public bool isTruck { get; set; }
        public bool isSUV { get; set; }
        public bool isVAN { get; set; }

        public VehicleEngineTypeEnum engineType { get; set; }

        public int? vehicleClassID { get; set; }
        public string vehicleClass { get; set; }
        public int? vehicleCategoryID { get; set; }
        public string vehicleCategory { get; set; }
        public int? vehicleSubCategoryID { get; set; }
        public string vehicleSubCategory { get; set; }

        public int residualizedID { get; set; }
        public int electricRange { get; set; }

        /// <summary>
        /// Example: yearDisplay 2020, new, make A, model B, description C and model number D give
        /// 2020 NEW A B C (D); a null part appends nothing, but its spaces remain.
        /// </summary>
        public string VehicleDescription()
        {
            StringBuilder result = new StringBuilder(100);

            result.Append(yearDisplay);
            result.Append(" ");

            result.Append(isNew ? "NEW" : "USED");
            result.Append(" ");

            result.Append(make);
            result.Append(" ");

            result.Append(model);
            result.Append(" ");

            result.Append(shortDescription);
            result.Append(" (");

            result.Append(modelNumber);
            result.Append(")");

            return result.ToString();
        }
                
        /// <summary>
        /// Each row is an inclusive curb weight range with its fee; the rows run from 0 to 10000
        /// without gaps for whole numbers.
        /// </summary>
        private static List<Tuple<int,int,int>> Weights = new List<Tuple<int, int, int>>()
        {
            new Tuple<int, int, int>(0, 2999, 8),
            new Tuple<int, int, int>(3000, 4000, 24),
            new Tuple<int, int, int>(4001, 5000,80),
            new Tuple<int, int, int>(5001, 6000,154),
            new Tuple<int, int, int>(6001, 7000,204),
            new Tuple<int, int, int>(7001, 8000,257),
            new Tuple<int, int, int>(8001, 9000,308),
            new Tuple<int, int, int>(9001, 10000,360)
        };

        /// <summary>
        /// Returns 0 unless every condition holds: a truck that is neither a van nor an SUV, a
        /// positive curb weight, and one of the three markets.
        /// </summary>
        public int GetCommercialFee(DalvoroConstants.LegacyMarketEnum market)
        {
            if (this.isTruck && !this.isVAN && !this.isSUV && curbWeight >0)
            {
                if (market == DalvoroConstants.LegacyMarketEnum.SCA || market == DalvoroConstants.LegacyMarketEnum.NCA || market == DalvoroConstants.LegacyMarketEnum.SDC)
                {
                    // Example: curb weight 4500 falls in 4001-5000 and returns 80; above 10000 no
                    // row matches and 0 is returned.
                    var s = VehicleItem.Weights.FirstOrDefault(f => f.Item1 <= this.curbWeight && f.Item2 >= this.curbWeight);
                    if (s != null)
                        return s.Item3;
                }
            }
            return 0;
        }
   }
}
