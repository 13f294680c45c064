/*
 * Holds program filters for a request: an optional program id, include switches, a special or
 * standard choice, nullable participation switches, lender lists to use or suppress, and a payment
 * range. composeOnlyLenderCode flattens useOnlyLender into one comma-separated code string.
 */
using MarketScan.Rebates;
using System;
using System.Linq;


namespace DALVORO.Core
{
    public class DalvoroRequestFilter
    {

        public DalvoroRequestFilter()
        {

        }


        public Nullable<int> programId { get; set; }
        public bool includePastPaidReserve { get; set; }
        public bool includePastDownpayment { get; set; }
        public bool includePastAdvance { get; set; }
        public bool includePreviousCustomer { get; set; }
        public bool includeExpired { get; set; }
        public DalvoroConstants.SpecialStandardEnum specialStandard { get; set; }
        public Nullable<bool> includeFlatFeeCapCostParticipation { get; set; }
        public Nullable<bool> includeFlatFeePrograms { get; set; }
        public Nullable<bool> includeCapCostParticipationPrograms { get; set; }
        public LenderNameCodeTier[] useOnlyLender { get; set; }

        /// <summary>
        /// Skips null lenders, lenders with a null Code list, and null or empty codes, then drops
        /// duplicates, so codes A, B and a second B yield A and B once each. Returns null only when
        /// useOnlyLender is null; a list with no usable codes yields an empty string.
        /// </summary>
        public string composeOnlyLenderCode()
        {
            var codes = useOnlyLender?.Where(f => f?.Code != null)
                .SelectMany(f => f.Code.Where(z => z != null && !string.IsNullOrEmpty(z.Code)).Select(z => z.Code))
                .Distinct();
            return codes == null ? null : string.Join(",", codes);
        }
        public LenderNameCodeTier[] suppressLender { get; set; }
        public DalvoroMinMaxDouble minMaxPayment { get; set; }
    }
}
