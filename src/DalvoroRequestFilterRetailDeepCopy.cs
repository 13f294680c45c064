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

			// Create new object copying simple types and shallow copies
			DalvoroRequestFilterRetail tgt = new DalvoroRequestFilterRetail
			{
				includeFordFlex = src.includeFordFlex,
				fordFlexOnly = src.fordFlexOnly,
				fordFlexOnlyTerm = src.fordFlexOnlyTerm
			};

			// Copy parent class
			DalvoroRequestFilterDeepCopy.deepCopy(src, tgt);

			return tgt;
		}
	}
}
