/*
 * Lists engine or fuel types. Only All is set explicitly, to zero, so Electric through
 * PlugInHybrid take 1 to 11 in declared order, and reordering them would change their numbers.
 */
namespace DALVORO.Core
{
    public enum VehicleEngineTypeEnum
    {
        All = 0,
        Electric,
        Hybrid,
        Gas,
        Diesel,
        Hydrogen,
        NaturalGas,
        Propane,
        Butane,
        Methanol,
        FlexFuel,
        PlugInHybrid,
    }
}
