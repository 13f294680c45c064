/*
 * Enumerations used by retail lender criteria: which vehicles a rule covers, the qualification
 * outcome, the comparison applied to a value, and the kind of value compared (percentage,
 * currency, integer, string or boolean).
 */
using System;

namespace DALVORO.Core
{
    public enum CriteriaRetailAllowedVehicleType
    {
        All,
        New,
        Used        
    }

    public enum CriteriaRetailQualifyType
    {
        None,
        Callback,
        Accept,
        NoCreditScorePolicy,
        CaseByCase,
        Reject,
        RejectStrong,
        RejectNoShow

    }

    public enum CriteriaRetailCondition
    {
        None,
        LessOrEqual,
        GreaterOrEqual,
        InSet,
        NotInSet,
        Equal
    }

    public enum CriteriaRetailValueType
    {
        None,
        Percentage, //"%"
        Currency, //$
        Integer,
        String,
        Boolean
    }
}
