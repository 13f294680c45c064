/*
 * Pairs a used vehicle value type with its numeric value.
 */
using System.Xml.Serialization;

namespace DALVORO.Core
{

  
    public class UsedVehicleValue
    {

       

       public UsedVehicleValueTypeEnum Type { get; set; }




        public double Value { get; set; }
    }
}
