/*
 * Builds an independent copy of a DalvoroGenericLease, so the copy's nested objects and arrays can
 * be changed without touching the source. The one extension method allocates new instances for the
 * members it rebuilds: the acquisition fee, rate and residual term/value arrays, the advance, the
 * mileage penalties and residual adjustments with their tuple data, the security deposits and the
 * paid reserve parameters. It assigns the remaining members directly. Null sub-objects and null
 * arrays stay null in the copy, and empty arrays become new empty arrays.
 */
using System.Linq;

namespace DALVORO.Core
{
    public static class DalvoroGenericLeaseDeepCopy
    {
        /// <summary>
        /// Called as src.deepCopy(), it returns a new lease rather than filling an existing one,
        /// unlike the request-common and filter copies that take a target. Members assigned without
        /// a new allocation, such as CRVMRM or calcType, are passed as they are, so they are only
        /// independent if their types are value types or immutable.
        /// </summary>
        public static DalvoroGenericLease deepCopy(this DalvoroGenericLease src)
        {
            // A null source gives null, so callers can copy an optional lease without checking it
            // first.
            if (src == null) return null;
            // Each nested array is rebuilt with Select(...).ToArray(). For example, a Residual
            // with the two entries {36, 0.55} and {48, 0.47} becomes a new array of two new
            // DalvoroTermValue objects holding the same Term and Value. Array elements are
            // dereferenced, so none of them may be null. Mileage becomes a new GenericMileage only
            // when it is non-null, and its Penalty and residualAdjustment arrays are then
            // null-checked separately.
            return new DalvoroGenericLease()
            {
                AcquisitionFee = src.AcquisitionFee == null ? null : src.AcquisitionFee.Select(f => new DalvoroTermValue() {  Term = f.Term, Value = f.Value}).ToArray(),
                acquisitionFeeAllTerms = src.acquisitionFeeAllTerms,
                Advance = src.Advance == null ? null : new GenericAdvance()
                {
                    Type = src.Advance.Type,
                    Value = src.Advance.Value
                },
                calcType = src.calcType,
                CRVMRM = src.CRVMRM,
                firstPaymentWaived = src.firstPaymentWaived,
                firstPaymentWaivedMaxAmount = src.firstPaymentWaivedMaxAmount,
                Mileage = src.Mileage == null ? null : new GenericMileage() {
                    Penalty = src.Mileage.Penalty == null ? null : src.Mileage.Penalty.Select(f=> new GenericMileagePenalty(){
                        Data = f.Data == null ? null : f.Data.Select(z=>new IntDoubleTuple(){doubleValue = z.doubleValue, intValue = z.intValue}).ToArray(),
                        MaxMiles = f.MaxMiles,
                        Term = f.Term,
                    }).ToArray(),
                    residualAdjustment = src.Mileage.residualAdjustment == null ? null: src.Mileage.residualAdjustment.Select(f=>new GenericMileageResidual()
                    {
                        Data = f.Data == null ? null : f.Data.Select(z => new IntDoubleTuple() { doubleValue = z.doubleValue, intValue = z.intValue }).ToArray(),
                        FreeMiles = f.FreeMiles,
                        MaxAnnualMiles = f.MaxAnnualMiles,
                        MaxDemoMiles = f.MaxDemoMiles,
                        MinAnnualMiles = f.MinAnnualMiles,
                        MinDemoMiles = f.MinDemoMiles,
                        Type = f.Type,
                    }).ToArray()
                },
                Rate = src.Rate == null ? null :src.Rate.Select(f => new DalvoroTermValue() { Term = f.Term, Value = f.Value }).ToArray(),
                Residual = src.Residual == null ? null : src.Residual.Select(f => new DalvoroTermValue() { Term = f.Term, Value = f.Value }).ToArray(),
                securityDeposit = src.securityDeposit == null ? null : src.securityDeposit.Select(f=> new GenericSecurityDeposit() {
                    Data = f.Data == null ? null : f.Data.Select(z=> new DoubleDoubleTuple() { Val1 = z.Val1, Val2 = z.Val2}).ToArray(),
                    AcquisitionFeeAdjustment = f.AcquisitionFeeAdjustment,
                    MinOrMaxValue = f.MinOrMaxValue,
                    MinRate = f.MinRate,
                    Number = f.Number,
                    ParticipationAllowed = f.ParticipationAllowed,
                    RateAdjustment = f.RateAdjustment,
                    RoundTo = f.RoundTo,
                    Type = f.Type,
                }).ToArray(),
                securityDepositWaived = src.securityDepositWaived,
                equipmentResidualAdjustment = src.equipmentResidualAdjustment,
                equipmentAdjustResidualNotMSRP = src.equipmentAdjustResidualNotMSRP,
                ppTaxLenderType = src.ppTaxLenderType,
                fullTermBalloon = src.fullTermBalloon,
                paidReserveParams = src.paidReserveParams != null ?new DalvoroPaidReserveParameters {
                    Split = src.paidReserveParams.Split,
                    Type = src.paidReserveParams.Type,
                    Value = src.paidReserveParams.Value
                } : null,
                onePay2DigitsAfterCommaMonthlyPayment = src.onePay2DigitsAfterCommaMonthlyPayment,
                excludeBankFeeFromCapCostBasedPaidReserve = src.excludeBankFeeFromCapCostBasedPaidReserve,
            };
        }
    }
}
