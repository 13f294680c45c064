/*
 * Holds a tax payment schedule: the total payment count split into full-tax, exempt and
 * partial-tax counts, the total exemption, the base and partial payments, and the tax on each.
 */
namespace DALVORO.Core
{
    public class TaxPaymentSchedule
    {
        public int TotalPayments;

        public double TotalTaxExemption;

        public int NumberPaymentsFullTax;

        public int NumberPaymentsTaxExempt;

        public int NumberPaymentsPartialTax;

        public double BasePayment;

        public double PartialPayment;

        public double FullTaxOnPaymentAmount;

        public double PartialTaxOnPaymentAmount;
    }
}
