using System;
using System.Collections.Generic;

namespace DALVORO.Core
{
	public static class DalvoroRequestFilterRetailDeepCopy
	{
		/// <summary>
		/// Returns null for a null source. Otherwise it copies the retail-only flex flags here and
		/// leaves the inherited filter fields to the base copier.
		/// </summary>
		public static DalvoroRequestFilterRetail deepCopy(this DalvoroRequestFilterRetail src)
		{
			if (src == null) { return null; }

			// Create new object copying simple types and new lists; the rate filter pairs are
			// immutable tuples
			DalvoroRequestFilterRetail tgt = new DalvoroRequestFilterRetail
			{
				includeFordFlex = src.includeFordFlex,
				fordFlexOnly = src.fordFlexOnly,
				fordFlexOnlyTerm = src.fordFlexOnlyTerm == null ? null : new List<int>(src.fordFlexOnlyTerm).ToArray(),
				rateFilter = src.rateFilter == null ? null : new List<Tuple<decimal, DalvoroConstants.RateFilterType>>(src.rateFilter)
			};

			// Copy parent class
			DalvoroRequestFilterDeepCopy.deepCopy(src, tgt);

			return tgt;
		}
	}
}
