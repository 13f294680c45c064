/*
 * Declares rebate data. A Rebate carries its type and amount, lender and identifying text, an
 * active date range, a credit score range, term bands with values, maximum terms per transaction
 * type, program masks and nested rebates. RebateContainer pairs a set of rebates with the ZIP and
 * customer-type criteria they were gathered for. No logic is attached; these types only carry
 * values.
 */
using System;

namespace DALVORO.Core
{
	public class Rebate
	{
		public bool applicableToEveryProgram;

		public enum RebateTypeEnum
		{
			Cash,
			Incentive,
			CCR
		}
		public enum TransactionTypeEnum
		{
			Unknown,
			SpecialLease,
			StandardLease,
			SpecialRetail,
			StandardRetail
		}
		public TransactionTypeEnum transactionType { get; set; }
		public int id { get; set; }

		public RebateTypeEnum Type { get; set; }
		public double Value { get; set; }

		public string Lender { get; set; }
		public string Name { get; set; }
		public string Number { get; set; }
		public string identCode { get; set; }

		public bool isSpecial { get; set; }

		public DateTime startDate { get; set; }
		public DateTime stopDate { get; set; }
		public DateTime revisionDate { get; set; }

		public bool isGenericRetail { get; set; }
		public bool useCashAsCCR { get; set; }

		public int minCreditScore { get; set; }
		public int maxCreditScore { get; set; }

		public string[] Tiers { get; set; }
		public RebateTerm[] Terms { get; set; }
		public RebateMaxTerm[] maxTerm { get; set; }
		public RebateProgramMask[] Mask { get; set; }
		/// <summary>
		/// A rebate can hold further rebates of the same type, so rebates can form a tree.
		/// </summary>
		public Rebate[] Rebates { get; set; }
	}
	
	public class RebateValue
	{
		public Rebate.RebateTypeEnum Type { get; set; }
		public double Value { get; set; }
	}
	public class RebateTerm
	{
		public int Start { get; set; }
		public int Stop { get; set; }
		/// <summary>
		/// Each term band between Start and Stop can carry several values, each typed as cash,
		/// incentive or CCR.
		/// </summary>
		public RebateValue[] Value { get; set; }
	}
	public class RebateMaxTerm
	{
		public Rebate.TransactionTypeEnum Type { get; set; }
		public int MinTerm { get; set; }
		public int Term { get; set; }
	}
	public class RebateProgramMask
	{
		public string Code { get; set; }
		public bool isMask { get; set; }
		public bool Excluded { get; set; }
	}

	public class RebateContainer
	{
		public RebateCriteria Criteria { get; set; }
		public Rebate[] Rebate { get; set; }
	}

	public class RebateCriteria
	{
		public int? customerZIP { get; set; }
		public int? dealerZIP { get; set; }
		public string customerType { get; set; }
	}
}
