/*
 * Adds retail filters: fordFlex switches, a term list, and rate filters that pair a decimal value
 * with a RateFilterType.
 */
using MarketScan.Rebates;
using System;
using System.Collections.Generic;


namespace DALVORO.Core
{
    public class DalvoroRequestFilterRetail : DalvoroRequestFilter
    {


        public bool includeFordFlex { get; set; }
        public bool fordFlexOnly { get; set; }
        public int[] fordFlexOnlyTerm { get; set; }

        public List<Tuple<decimal, DalvoroConstants.RateFilterType>> rateFilter { get; set; }
    }
}
