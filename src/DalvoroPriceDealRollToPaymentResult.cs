/*
 * Holds the result of rolling a deal to a target payment, with one entry for each adjustable
 * component: trade-in, cash, price, price without trade equity, and warranty. Each entry is a
 * DalvoroPriceDealRollToPaymentTuple carrying a value, note, enabled flag, paid reserve and
 * discrepancy. The paid reserve entry extends that tuple with buy and adjusted rate fields. Custom
 * fees come back as results keyed by description, each with an adjusted flag.
 */
namespace DALVORO.Core
{
    public class DalvoroPriceDealRollToPaymentResult
    {
        public DalvoroPriceDealRollToPaymentTuple tradeIn { get; set; }

        public DalvoroPriceDealRollToPaymentTuple Cash { get; set; }

        public DalvoroPriceDealRollToPaymentTuple Price { get; set; }

        public DalvoroPriceDealRollToPaymentTuple PriceWithoutTradeEquity { get; set; }
        
        public DalvoroPriceDealRollToPaymentTuple Warranty { get; set; }

        public DalvoroPriceDealRollToPaymentPaidReserve paidReserve { get; set; }

        public RollCustomFeeResult[] customFee { get; set; }

        public bool paidReserveIsFixed { get; set; }

        // public display purposes, nothing to do with the logic
        public string paymentNote { get; set; }
    }

    public class DalvoroPriceDealRollToPaymentPaidReserve: DalvoroPriceDealRollToPaymentTuple
    {
        public double buyRate;
        public double adjustedRate;
    }

    public class DalvoroPriceDealRollToPaymentTuple
    {
        public double Value { get; set; }

        public string Note { get; set; }

        public bool Enabled { get; set; }

        public double paidReserve { get; set; }

        public double Discrepancy { get; set; }
    }

    public class RollCustomFeeResult
    {
        public string Description { get; set; }
        public bool Adjusted { get; set; }
        public double Value { get; set; }

    }
}
