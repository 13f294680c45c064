/*
 * Builds an independent copy of a retail request. Tax, outOfStateTax, Filter and Generic go
 * through their own deepCopy helpers. defaultAdvance and each per-lender advance get new New and
 * Used objects. Rate markup entries get new Lender and Term arrays. Account, accountRegions and
 * the flags are assigned directly, and DalvoroRequestCommonDeepCopy.deepCopy then copies the
 * inherited common fields onto the result.
 */
using System;
using System.Linq;

namespace DALVORO.Core
{
	public static class DalvoroRequestRetailDeepCopy
	{
		/// <summary>
		/// A null source returns null. A null defaultAdvance, a null New or Used inside it, and a
		/// null array such as defaultLenderAdvance or rateMarkupEx all stay null in the copy. Each
		/// nested object is rebuilt from its own fields.
		/// </summary>
		public static DalvoroRequestRetail deepCopy(this DalvoroRequestRetail src)
		{
			if (src == null) { return null; }

			// Create new object copying simple types and shallow copied objects
			DalvoroRequestRetail tgt = new DalvoroRequestRetail
			{
				Account = src.Account,
				accountRegions = src.accountRegions,
				ignoreMaxAPR = src.ignoreMaxAPR,
				Tax = DalvoroRequestTaxRetailDeepCopy.deepCopy(src.Tax),
				outOfStateTax = DalvoroRequestTaxRetailDeepCopy.deepCopy(src.outOfStateTax),
				Filter = DalvoroRequestFilterRetailDeepCopy.deepCopy(src.Filter),
				Generic = src.Generic?.deepCopy(),
				defaultAdvance = src.defaultAdvance == null ? null : new DalvoroDefaultRetailAdvance
				{
					New = src.defaultAdvance.New == null ? null : new DalvoroDefaultRetailAdvanceNew
					{
						Type = src.defaultAdvance.New.Type,
						Value = src.defaultAdvance.New.Value
					},
					Used = src.defaultAdvance.Used == null ? null : new DalvoroDefaultRetailAdvanceUsed
					{
						Book = src.defaultAdvance.Used.Book,
						Type = src.defaultAdvance.Used.Type,
						Value = src.defaultAdvance.Used.Value
					}
				},
				defaultLenderAdvance = src.defaultLenderAdvance?.Select(f => new DalvoroDefaultLenderRetailAdvance
				{
					Code = f.Code,
					New = f.New == null ? null : new DalvoroDefaultRetailAdvanceNew { Type = f.New.Type, Value = f.New.Value },
					Used = f.Used == null ? null : new DalvoroDefaultRetailAdvanceUsed { Book = f.Used.Book, Type = f.Used.Type, Value = f.Used.Value }
				}).ToArray(),
				rateMarkupEx = src.rateMarkupEx?.Select(f =>
				{
					// Retail term entries copy APR, Term and acceptLowerMaxRate. Unlike the lease
					// version, there is no Factor here.
					return new DalvoroRateMarkupExRetail
					{
						Lender = f.Lender?.Select(z => LenderNameCodeTierDeepCopy.deepCopy(z)).ToArray(),
						Term = f.Term == null ? null : f.Term.Select(z => new DalvoroRateMarkupExTermRetail
						{
							APR = z.APR,
							Term = z.Term,
							acceptLowerMaxRate = z.acceptLowerMaxRate
						}).ToArray(),
						SpecialStandard = f.SpecialStandard
					};
				}).ToArray(),
				useAPRFinanceChargePaidReserveForRateMarkUp = src.useAPRFinanceChargePaidReserveForRateMarkUp
			};


			// Copy parent class
			DalvoroRequestCommonDeepCopy.deepCopy(src, tgt);

			// Returned only after the common base fields have been copied onto tgt.
			return tgt;
		}
	}
}
