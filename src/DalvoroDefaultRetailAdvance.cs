/*
 * Groups default retail advance settings as a pair of rules, one for new and one for used
 * vehicles, each with an enum kind and a numeric value. The used rule also names a book. A lender
 * variant adds a code.
 */
namespace DALVORO.Core
{
 

    public class DalvoroDefaultRetailAdvance
    {

       public DalvoroDefaultRetailAdvanceNew New { get; set; }

        public DalvoroDefaultRetailAdvanceUsed Used { get; set; }
    }

    /// <summary>
    /// Inherits both the New and Used rules and adds a lender Code to tag them.
    /// </summary>
    public class DalvoroDefaultLenderRetailAdvance : DalvoroDefaultRetailAdvance
    {

        
         public string Code { get; set; }
    }



    public class DalvoroDefaultRetailAdvanceNew
    {


      public DalvoroConstants.retailAdvanceTypeNew Type { get; set; }


        public double Value { get; set; }
    }

    public class DalvoroDefaultRetailAdvanceUsed
    {

       

        public DalvoroConstants.bookEnum Book { get; set; }


       public DalvoroConstants.retailUsedWholesaleType Type { get; set; }


       public double Value { get; set; }
    }

  

   
}
