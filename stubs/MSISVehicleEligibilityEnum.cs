// Stand-in for the outside rebate library's vehicle eligibility enum, which no registry serves.
// This library only stores and copies the value, so the enum alone is given, with no members.
namespace MarketScan.Rebates
{
    public enum MSISVehicleEligibilityEnum
    {
    }
}
