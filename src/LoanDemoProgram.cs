/*
 * Describes a loan demo program's action, the vehicle eligibility types that apply, and an
 * optional eligibility date.
 */
using MarketScan.Rebates;
using System;

namespace DALVORO.Core
{
    public class LoanDemoProgram
    {
        public DalvoroConstants.LoanDemoActionEnum Action { get; set; }

        public MSISVehicleEligibilityEnum[] EligibilityTypes { get; set; }

        public DateTime? EligibilityDate { get; set; }
    }
}
