/*
 * Copies a tax payment schedule into a new object with the same base payment, exemption, payment
 * counts and per-payment tax amounts, returning null for null input.
 */
namespace DALVORO.Core
{
    public static class TaxPaymentScheduleDeepCopy
    {
        public static TaxPaymentSchedule deepCopy(this TaxPaymentSchedule src)
        {
            if (src == null) return null;
            return new TaxPaymentSchedule
            {
                BasePayment = src.BasePayment,
                TotalTaxExemption = src.TotalTaxExemption,
                PartialPayment = src.PartialPayment,
                TotalPayments = src.TotalPayments,
                NumberPaymentsFullTax = src.NumberPaymentsFullTax,
                NumberPaymentsPartialTax = src.NumberPaymentsPartialTax,
                NumberPaymentsTaxExempt = src.NumberPaymentsTaxExempt,
                PartialTaxOnPaymentAmount = src.PartialTaxOnPaymentAmount,
                FullTaxOnPaymentAmount = src.FullTaxOnPaymentAmount,
            };
        }

    }
}
