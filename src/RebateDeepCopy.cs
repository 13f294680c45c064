/*
 * Copies a rebate, giving the result new Tiers, Terms, maxTerm and Mask arrays filled with new
 * element objects. Nested Rebates are copied by calling this same method on each child, so a tree
 * of rebates is copied to its full depth. Scalars and dates are assigned directly. A null
 * collection in the source stays null in the copy.
 */
using System.Linq;


namespace DALVORO.Core
{
	public static class RebateDeepCopy
	{
		public static Rebate deepCopy(this Rebate src)
		{
			if (src == null) { return null; }

			// Each RebateTerm gets a new Value array of new RebateValue objects. A term whose
			// Value is null keeps null rather than getting an empty array. Tiers goes through a
			// List<string> and back to a new array with the same order.
			Rebate tgt = new Rebate
			{
				applicableToEveryProgram = src.applicableToEveryProgram,
				id = src.id,
				transactionType = src.transactionType,
				Type = src.Type,
				Value = src.Value,
				Lender = src.Lender,
				Name = src.Name,
				Number = src.Number,
				identCode = src.identCode,
				isSpecial = src.isSpecial,
				startDate = src.startDate,
				stopDate = src.stopDate,
				revisionDate = src.revisionDate,
				isGenericRetail = src.isGenericRetail,
				useCashAsCCR = src.useCashAsCCR,
				minCreditScore = src.minCreditScore,
				maxCreditScore = src.maxCreditScore,
				Tiers = src.Tiers == null ? null : new System.Collections.Generic.List<string>(src.Tiers).ToArray(),
				Terms = src.Terms == null ? null : src.Terms.Select(f => new RebateTerm
				{
					Start = f.Start,
					Stop = f.Stop,
					Value = f.Value?.Select(z => new RebateValue { Type = z.Type, Value = z.Value }).ToArray()
				}).ToArray(),

                maxTerm = src.maxTerm == null ? null : src.maxTerm.Select(f => new RebateMaxTerm
                {
                    MinTerm = f.MinTerm,
                    Term = f.Term,
                    Type = f.Type
                }).ToArray(),

                Mask = src.Mask== null ? null : src.Mask.Select(f => new RebateProgramMask
				{
					Code = f.Code,
					Excluded = f.Excluded,
					isMask = f.isMask
				}).ToArray(),
				Rebates = src.Rebates == null ? null : src.Rebates.Select(f => f.deepCopy()).ToArray()
			};
			return tgt;		

		}
	}
}
