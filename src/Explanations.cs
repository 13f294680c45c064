using System;
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core {
    /// <summary>
    /// Explains a value of dealValue ranking decision
    /// </summary>
    public class ExplainedDealValue {
        /// <summary>
        /// The Item Type
        /// </summary>
        public DealValueTypeEnum Type;
        /// <summary>
        /// The Item Value
        /// </summary>
        public double Value;
    }

	/// <summary>
	/// explain odometer mileage adjustment,
	/// may be used for residual residual mileage
	/// adjustment as well.
	/// </summary>
	/// <seealso cref="T:System.Object"/>
    public class ExplainedOdometerMileageAdjustment {
        /// <summary>
        /// the miles
        /// </summary>
		public int Miles;
        /// <summary>
        /// the value for 1000-miles
        /// </summary>
		public double perMile;
        /// <summary>
        /// the calculated adjustment factor/value/mileage
        /// </summary>
		public double adjValue;

        /// <summary>
        /// Free-from user comment
        /// </summary>
		public string Explanation;
    }

	/// <summary>
	/// residual/CRVMRM/advance explanation containing 
	/// per use/add/item for an item in its own format
	/// </summary>
	/// <seealso cref="T:System.Object"/>
    public class ExplainedResidualCrvMRMAdvanceAdjustment {
        /// <summary>
        /// the contained item
        /// </summary>
		public List<ExplainedResidualCrvMRMAdvanceAdjustmentItem> Item;
        /// <summary>
        /// the total cost
        /// </summary>
		public double totalCost;
        /// <summary>
        /// the total price
        /// </summary>
		public double totalPrice;
        /// <summary>
        /// the total residual adjustment
        /// </summary>
		public double totalAdjResidual;
        /// <summary>
        /// the total CRV/MRM adjustment
        /// </summary>
		public double totalAdjCRVMRM;
        /// <summary>
        /// the total advance adjustment
        /// </summary>
		public double totalAdjAdvance;
    }

	/// <summary>
	/// The explained residual adhustor
	/// </summary>
	/// <seealso cref="T:System.Object"/>
    public class ExplainedResidualMileageAdjustment {
        /// <summary>
        /// Previous the residual percentage
        /// </summary>
		public double baseResidual;
        /// <summary>
        /// the percentage of residual skewness from MU to MR (in the unit of 100, 1% - 100 or
        /// base (MU) 54.00 (1.0000) - MR (53.45) ==> adjPct == 55 (-0.55)
        /// </summary>
		public double adjPct;
        /// <summary>
        /// the calculated adjustment value
        /// </summary>
		public double adjValue;
        /// <summary>
        /// Description
        /// </summary>
		public string Explanation;
    }

	/// <summary>
	/// The residual crv MRM advance adjustment item.
	/// That is, for a residualized ADD (inclusive of CRV/MRM and others)
	/// What is the additional cost or price, what is the additional residual
	/// and CRV/MRM, what is the additional advance percent.
	/// </summary>
	/// <seealso cref="T:System.Object"/>
    public class ExplainedResidualCrvMRMAdvanceAdjustmentItem {
        /// <summary>
        /// The actual ADD record
        /// </summary>
		public DalvoroVehicleAdd Add;
        /// <summary>
        /// The description for the ADD record
        /// </summary>
		public string Description;
        /// <summary>
        /// The adjusted residual percentage
        /// </summary>
		public double adjResidual;
        /// <summary>
        /// the adjusted CRV/MRM as dollar amount
        /// </summary>
		public double adjCRVMRM;
        /// <summary>
        /// the adjusted advance percentage
        /// </summary>
		public double adjAdvance;
    }
}
