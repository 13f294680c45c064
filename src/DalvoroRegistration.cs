/*
 * Declares data shapes for registration fee parameters, retail credit criteria, equipment, mileage
 * and reserve policy, and stored lease rules, plus one piece of logic in CriteriaFieldsRetail,
 * which flattens a retail request's customer into a numbered list of values. getFieldIndex turns a
 * criterion's field name into a position, consumeRequest fills the list for one request, and
 * getFieldValue reads a position back. consumeRequest must therefore run before values are read.
 * The positions in the name table and the order of the Add calls must agree one to one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core
{
	public class DalvoroRegistrationFeeParameter
	{
		public string Description;
		public DalvoroRegistrationFeeElementTypeEnum elementType;
		public DalvoroConstants.ValueTypeEnum valueType;
		public DalvoroConstants.ValueRequirementEnum Requirement;
		public string requestPath;
	}
	public class DalvoroRegistrationTypeParameter
	{
		public DalvoroConstants.ScanModeEnum Mode;
		public DalvoroConstants.TransactionType[] registrationType;
		public DalvoroRegistrationFeeParameter[] Parameter;
	}
	public class DalvoroVehicleRegistration
	{
		public DalvoroRegistrationTypeParameter[] typeParameter;
	}

	public class CriteriaFieldsRetail
	{
		#region static

		/// <summary>
		/// Keys are lower-case because lookups lower-case the name first; values run from 1 to 34,
		/// and each must equal the list position where consumeRequest writes that field.
		/// </summary>
		static Dictionary<string, int> fieldMap = new Dictionary<string, int>()
		{
			//header
			{"timeincreditbureau", 1},

			//borrower
			{"highcredit", 2},
			{"highcreditage", 3},
			{"militaryincome", 4},
			{"grossmonthlyincome", 5},
			{"debttoincomeratio", 6},
			{"debt", 7},
			{"monthsatcurrentjob", 8},
			{"monthstotaljobhistory", 9},
			{"monthsatcurrentresidence", 10},
			{"monthstotalresidencehistory", 11},
			{"lastrepossessionage", 12},
			{"totalnumberofrepossessions", 13},
			{"totalnumberofbankruptcies", 14},
			{"chapter7bankruptcystatus", 15},
			{"chapter13bankruptcystatus", 16},
			{"totaljudgementsoverperiod", 17},
			{"deficiencybalanceoverperiod", 18},
			{"creditlinesnum", 19},
			{"delinquentchildsupport", 20},
			{"isselfemployed", 21},
			{"parttimeincome", 22},
			{"creditscore", 23},
			{"militaryrank", 24},
			{"liveswithrelatives", 25},
			{"hasopenfederaltaxliens", 26},
			{"isuscitizen", 27},
			{"isaacscore", 28},
			{"beconscore", 29},
			{"firsttimebuyer", 30},
			{"homeowner", 31},
			{"cosignapplicant", 32},
			{"grossmonthlyincomejoint", 33},
			{"haspriorautocredit", 34}
		};

		/// <summary>
		/// A null name becomes an empty string, and any name not in the table yields 0, which
		/// getFieldValue treats as no value; "CreditScore" and "creditscore" both give 23.
		/// </summary>
		public static int getFieldIndex(string fieldName) => fieldMap.TryGetValue((fieldName ?? "").ToLower(), out var index) ? index : 0;

		#endregion

		/// <summary>
		/// Holds one request's values by position; each consumeRequest call that reaches the Clear
		/// replaces them, so an instance describes only the last such request.
		/// </summary>
		List<object> Field = new List<object>();

		public void consumeRequest(DalvoroRequest request)
		{
			// Returning here skips the Clear, so values from an earlier request stay readable.
			if (request?.Retail == null)
				return;

			var customer = request.Retail.Customer;

			Field.Clear();

			// Placeholder at position 0 so that the first real value lands at 1, matching the
			// table's numbering.
			Field.Add(null);

			// Whole days are divided by 30 with integer division, so 95 days gives 3 months; a
			// missing date makes the subtraction null and the value 0.
			Field.Add((DateTime.UtcNow.Date - customer?.FirstDateInCreditBureau)?.Days / 30 ?? 0);
			Field.Add(customer?.HighCredit ?? 0);
			Field.Add((DateTime.UtcNow.Date - customer?.HighCreditDate)?.Days / 30 ?? 0);
			Field.Add(customer?.monthlyIncome ?? 0);
			// Positions 4 and 5 both take monthlyIncome.
			Field.Add(customer?.monthlyIncome ?? 0);


			// The zero-income guard avoids dividing by zero; otherwise the ratio is a percentage,
			// e.g. payments of 500 against an income of 2000 give 25.
			if ((customer?.monthlyIncome ?? 0) != 0)
				Field.Add(100 * customer?.MonthlyPayments / customer?.monthlyIncome ?? 0);
			else
				Field.Add(0);

			Field.Add(customer?.MonthlyPayments ?? 0);

			Field.Add(customer?.MonthsAtCurrentJob ?? 0);
			Field.Add(customer?.TotalMonthsJobHistory ?? 0);
			Field.Add(customer?.MonthsAtCurrentResidence ?? 0);
			Field.Add(customer?.MonthsInArea ?? 0);
			Field.Add(customer?.LastRepossessionAge ?? 0);
			Field.Add(customer?.TotalNumberOfRepossessions ?? 0);
			Field.Add(customer?.TotalNumberOfBankruptcies ?? 0);
			// Bankruptcy statuses are stored as the enum's integer value, with None when there is
			// no customer.
			Field.Add((int)(customer?.Chapter7 ?? DalvoroCustomerBankruptcyType.None));
			Field.Add((int)(customer?.Chapter13 ?? DalvoroCustomerBankruptcyType.None));
			// Positions 17 and 18 are always 0, whatever the request holds.
			Field.Add(0);
			Field.Add(0);
			Field.Add(customer?.CreditLinesNum ?? 0);
			Field.Add((customer?.HasDelinquentChildSupport ?? false));
			Field.Add((customer?.IsSelfEmployed ?? false));
			Field.Add(customer?.PartTimeIncome ?? 0.0);
			Field.Add(customer?.creditScore ?? 0);
			Field.Add(customer?.MilitaryRank ?? "");
			Field.Add((customer?.LivesWithRelatives ?? false));
			// Position 26 is always false; position 27 defaults to true when no customer is
			// present, unlike the other flags.
			Field.Add(false);
			Field.Add(customer?.IsUSCitizen ?? true);
			// Positions 28 and 29 repeat the credit score also stored at 23.
			Field.Add(customer?.creditScore ?? 0);
			Field.Add(customer?.creditScore ?? 0);
			Field.Add((customer?.FirstTimeBuyer ?? false));
			Field.Add((customer?.HomeOwner ?? false));
			Field.Add(false);
			Field.Add(customer?.GrossMonthlyIncomeJoint ?? 0);
			Field.Add((customer?.HasPriorAutoCredit ?? false));
		}

		/// <summary>
		/// Index 0 and anything at or beyond the count return null, so both an unknown field name
		/// and a read before consumeRequest give null.
		/// </summary>
		public object getFieldValue(int fieldIndex) => (fieldIndex > 0 && fieldIndex < Field.Count) ? Field[fieldIndex] : null;
	}
	public class CriteriaGroupRetail
	{
		public Dictionary<int, List<CriteriaRetail>> Group = new Dictionary<int, List<CriteriaRetail>>();

		/// <summary>
		/// Appends to the list for groupId, using GetOrAdd to create an empty list the first time
		/// that id is seen.
		/// </summary>
		public void Add(int groupId, CriteriaRetail criteria) => Group.GetOrAdd(groupId, () => new List<CriteriaRetail>()).Add(criteria);
	}
	public class CriteriaRetail
	{
		public int Id;

		public int baseCriteriaId;

		public int valueNumeric;
		public string valueText;

		public CriteriaRetailAllowedVehicleType vehicleType;
		public string fieldName;
		public int fieldIndex;
		public CriteriaRetailQualifyType criteriaAction;
		public CriteriaRetailQualifyType reverseAction;
		public string Name;
		public CriteriaRetailValueType valueType;
		public CriteriaRetailCondition Condition;
		public CriteriaRetailQualifyType actionIfNull;
	}
	public class EquipmentPolicyRetail
	{
		public int addId;
		public int universalAddId;

		public Double amountCoveredIfFactoryInstalled;
		public Double amountCoveredIfDealerInstalled;
	};
	public class MileageGroupRetail
	{
		public int Term;
		public int minMiles, maxMiles;
		public double minCarValue;
		public int vehicleYear;
	}
	public class retailSubregion
	{
		public int ID;
		public string Name;
	}
	public class ReserveGroupRetail
	{
		public int Term;
		public double maxBumpToRate;
		public double participationAmount;
		public double dealerSplit;
	};
	public class RuleStored
	{
		public string lenderStartsWith { get; set; }
		public string programStartsWith { get; set; }
		public string residualStartsWith { get; set; }
		public string policyStartsWith { get; set; }

		public string Lender { get; set; }
		public string Program { get; set; }
		public string Residual { get; set; }
		public string Policy { get; set; }

		public bool notInMarket { get; set; }
		public string[] Market { get; set; }

		public RuleStoredTerm Term { get; set; }
		public string[] Deduction { get; set; }

		public RuleStoredMileage[] Mileages { get; set; }

		public RuleStoredCompareTo netCapCost { get; set; }
		public RuleStoredCompareTo totalCapCost { get; set; }
		public RuleStoredCompareTo Price { get; set; }
		public RuleStoredCompareTo MSRP { get; set; }
		public RuleStoredCompareTo capCostToMSRPRatio { get; set; }
		public RuleStoredCompareTo capCostReduction { get; set; }
		public RuleStoredCompareTo dealerCost { get; set; }
		public RuleStoredCompareTo capCostToDealerCostRatio { get; set; }
		public RuleStoredCompareTo netcapCostMinusResidual { get; set; }

		public RuleStoredCompareTo nadaRetail { get; set; }
		public RuleStoredCompareTo nadaWholesale { get; set; }
		public RuleStoredCompareTo kbbRetail { get; set; }
		public RuleStoredCompareTo kbbWholesale { get; set; }
		public RuleStoredCompareTo bbkRetail { get; set; }
		public RuleStoredCompareTo bbkWholesale { get; set; }
		public RuleStoredCompareTo maxKellyNADABBKWholesale { get; set; }
		public RuleStoredCompareTo capCostToNADARetailRatio { get; set; }
		public RuleStoredCompareTo capCostToNADAWholesaleRatio { get; set; }
		public RuleStoredCompareTo capCostToKBBRetailRatio { get; set; }
		public RuleStoredCompareTo capCostToKBBWholesaleRatio { get; set; }
		public RuleStoredCompareTo capCostToBBKRetailRatio { get; set; }
		public RuleStoredCompareTo capCostToBBKWholesaleRatio { get; set; }

		public object executor;

		public string Tag { get; set; }

		public enum RuleCompareToValueEnum
		{
			totalCapCost,
			MSRP,
			totalCost,
			netCapCost,
			maxKellyNADABBKWholesale,
			nadaRetail,
			nadaWholesale,
			kbbRetail,
			kbbWholesale,
			bbkRetail,
			bbkWholesale,
			capCostToNADARetailRatio,
			capCostToNADAWholesaleRatio,
			capCostToKBBRetailRatio,
			capCostToKBBWholesaleRatio,
			capCostToBBKRetailRatio,
			capCostToBBKWholesaleRatio
		}
	}
	/// <summary>
	/// Value and valueType are both nullable, so a comparison can carry a fixed number, a named
	/// quantity from RuleCompareToValueEnum, or neither; Multiplier is nullable too.
	/// </summary>
	public class RuleStoredCompareTo
	{
		public string Operator { get; set; }
		public double? Value { get; set; }
		public RuleStored.RuleCompareToValueEnum? valueType { get; set; }
		public double? Multiplier { get; set; }
	}
	public class RuleStoredTerm
	{
		public string Operator { get; set; }
		public int Term { get; set; }
	}
	public class RuleStoredMileage
	{
		public string Operator { get; set; }
		public int Mileage { get; set; }
	}
}
