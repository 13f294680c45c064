/*
 * Extends the common request with retail-only parts: account strings, a max APR switch, home and
 * out-of-state tax settings, the retail filter, generic retail settings, default advances overall
 * and per lender, rate markup entries and a paid reserve markup switch.
 */
namespace DALVORO.Core
{
    /// <summary>
    /// Options for a Retail Deal
    /// </summary>
    public class DalvoroRequestRetail : DalvoroRequestCommon
    {

        public string Account { get; set; }

        public string accountRegions { get; set; }

        public bool ignoreMaxAPR { get; set; }

        public DalvoroRequestTaxRetail Tax { get; set; }

        public DalvoroRequestTaxRetail outOfStateTax { get; set; }

        public DalvoroRequestFilterRetail Filter { get; set; }

        public DalvoroGenericRetail Generic { get; set; }

        public DalvoroDefaultRetailAdvance defaultAdvance { get; set; }

        public DalvoroDefaultLenderRetailAdvance[] defaultLenderAdvance { get; set; }

        public DalvoroRateMarkupExRetail[] rateMarkupEx { get; set; }

        public bool useAPRFinanceChargePaidReserveForRateMarkUp { get; set; }
    }
}
