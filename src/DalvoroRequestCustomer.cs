/*
 * Describes the customer on a request: credit history dates and counts, income and monthly
 * payments, job and residence tenure, yes or no facts, two bankruptcy entries, birth date, last
 * name and an optional credit score.
 */
namespace DALVORO.Core
{
    using System;

    public class DalvoroRequestCustomer
    {
        /// <summary>
        /// Sets nothing, so numbers start at 0, flags at false, and strings, dates, bankruptcy
        /// entries and the score at null.
        /// </summary>
        public DalvoroRequestCustomer()
        {
        }

        public Nullable<System.DateTime> FirstDateInCreditBureau { get; set; }

        public double HighCredit { get; set; }

        public Nullable<System.DateTime> HighCreditDate { get; set; }

        public double monthlyIncome { get; set; }

        public double MonthlyPayments { get; set; }

        public int MonthsAtCurrentJob { get; set; }

        public int TotalMonthsJobHistory { get; set; }

        public int MonthsAtCurrentResidence { get; set; }

        public int MonthsInArea { get; set; }

        /// <summary>
        /// A plain int, so 0 is both the default and a real value and there is no unset state.
        /// </summary>
        public int LastRepossessionAge { get; set; }

        public int TotalNumberOfRepossessions { get; set; }

        public int TotalNumberOfBankruptcies { get; set; }

        public int CreditLinesNum { get; set; }

        public bool HasDelinquentChildSupport { get; set; }

        public bool IsSelfEmployed { get; set; }

        public double PartTimeIncome { get; set; }

        public string MilitaryRank { get; set; }

        public bool LivesWithRelatives { get; set; }

        public bool IsUSCitizen { get; set; }

        public bool FirstTimeBuyer { get; set; }

        public bool HomeOwner { get; set; }

        public double GrossMonthlyIncomeJoint { get; set; }

        public bool HasPriorAutoCredit { get; set; }

        /// <summary>
        /// Chapter7 and Chapter13 share one type and stay null until assigned.
        /// </summary>
        public DalvoroCustomerBankruptcyType Chapter7 { get; set; }

        public DalvoroCustomerBankruptcyType Chapter13 { get; set; }

        public Nullable<System.DateTime> dateOfBirth { get; set; }

        public string lastName { get; set; }

        /// <summary>
        /// Nullable, so a missing score stays null instead of reading as 0.
        /// </summary>
        public Nullable<int> creditScore { get; set; }
    }
}
