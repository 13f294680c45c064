/*
 * Fills an existing DalvoroRequestFilter from a source filter, copying inclusion flags and ids
 * directly and allocating new lender lists and a new min/max payment range.
 */
using System.Linq;

namespace DALVORO.Core
{
    public static class DalvoroRequestFilterDeepCopy
    {
        public static void deepCopy(this DalvoroRequestFilter src, DalvoroRequestFilter tag)
        {
            // A null source returns with tag untouched. A null tag with a non-null source throws
            // NullReferenceException at the first assignment. Any field not assigned below keeps
            // tag's earlier value.
            if (src == null) return;
            tag.includeExpired = src.includeExpired;
            tag.includeFlatFeeCapCostParticipation = src.includeFlatFeeCapCostParticipation;
            tag.includeFlatFeePrograms = src.includeFlatFeePrograms;
            tag.includeCapCostParticipationPrograms = src.includeCapCostParticipationPrograms;
            tag.includePastAdvance = src.includePastAdvance;
            tag.includePastDownpayment = src.includePastDownpayment;
            tag.includePastPaidReserve = src.includePastPaidReserve;
            tag.includePreviousCustomer = src.includePreviousCustomer;
            tag.programId = src.programId;
            tag.specialStandard = src.specialStandard;
            // Each lender entry goes through LenderNameCodeTierDeepCopy, and a null list stays
            // null.
            tag.useOnlyLender = src.useOnlyLender == null ? null : src.useOnlyLender.Select(f => LenderNameCodeTierDeepCopy.deepCopy(f)).ToArray();
            tag.suppressLender = src.suppressLender == null ? null : src.suppressLender.Select(f => LenderNameCodeTierDeepCopy.deepCopy(f)).ToArray();
            tag.minMaxPayment = src.minMaxPayment == null ? null : new DalvoroMinMaxDouble()
            {
                minValue = src.minMaxPayment.minValue,
                maxValue = src.minMaxPayment.maxValue
            };
        }
    }
}
