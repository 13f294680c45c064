/*
 * Pairs a numeric Value with a DollarPercentEnum Type that tags it.
 */
using System;
namespace DALVORO.Core
{
    public class DalvoroDollarPercent
    {
        public DalvoroConstants.DollarPercentEnum Type;

        public double Value;
    }
}
