/*
 * Copies a vehicle add item into a new object with the same Cost, Factory, id, Name and Price,
 * returning null for null input.
 */
namespace DALVORO.Core
{
    public static class DalvoroVehicleAddDeepCopy
    {
        public static DalvoroVehicleAdd deepCopy(this DalvoroVehicleAdd src)
        {
            if (src == null) return null;
            return new DalvoroVehicleAdd
            {
                Cost = src.Cost,
                Factory = src.Factory,
                id = src.id,
                Name = src.Name,
                Price = src.Price,
            };
        }
    }
}
