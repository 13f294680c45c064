using System;

namespace DALVORO.Core
{
    public static class ScanContextExtension
    {
        /// <summary>
        /// Returns the payment to show for the schedule. Cash or one-pay deals return
        /// OutOfPocketCash, and monthly or unscheduled deals return Payment unchanged.
        /// </summary>
        public static double getScheduledPayment(this ScanContext sctx, Deal deal)
        {
            if ((sctx == null) || (deal == null)) return 0;

            if (sctx.IsOnePayOrCash)
                return deal.OutOfPocketCash;

            if (sctx.paymentSchedule == null || sctx.paymentSchedule.Type == DalvoroPaymentScheduleEnum.Monthly)
                return deal.Payment;

            // Payment in sctx is how much it is for each period +Fee
            // Payment in the deal is how much it is for the Period Payment + Fee
            // We need to convert the scheduled payment to monthly equivalent
            if (sctx.IsLease)  // take the term into account for quarterly lease payment
            {
                switch (sctx.paymentSchedule.Type)
                {
                    case DalvoroPaymentScheduleEnum.Weekly:
                    case DalvoroPaymentScheduleEnum.BiWeekly:
                        // Lease payments are scaled by schedule type and the schedule Fee is
                        // added, e.g. weekly 400 becomes 400 / 4 + fee = 100 + fee.
                        return (deal.Payment / (sctx.paymentSchedule.Type == DalvoroPaymentScheduleEnum.Weekly ? 4 : 2)) + sctx.paymentSchedule.Fee;
                    case DalvoroPaymentScheduleEnum.Yearly:
                        // E.g. a yearly lease payment of 300 becomes 3600 + fee.
                        return (deal.Payment * 12) + sctx.paymentSchedule.Fee;
                    default:
                        return deal.Payment;
                }

            }


            // Non-lease scheduled deals return Payment as is.
            return deal.Payment;
        }

        public static int getCustomerBirthMonth(this ScanContext sctx)
        {
            if (!sctx.customerDateOfBirth.HasValue)
                return 1; // default to month of January

            return sctx.customerDateOfBirth.Value.Month;
        }
    }
}
