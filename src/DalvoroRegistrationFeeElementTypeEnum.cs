/*
 * Lists the input elements a registration fee calculation can refer to: customer details,
 * registration dates, engine and weight figures, registration choices, tax district, term and
 * price values.
 */
namespace DALVORO.Core
{
    public enum DalvoroRegistrationFeeElementTypeEnum
    {
        /// <summary>
        /// Zero is Undefined, so an unset field of this type names no real element.
        /// </summary>
        Undefined = 0,
        CustomerLastName = 1,
        CustomerDateOfBirth = 2,
        PreviousRegistrationDate = 3,
        RegistrationDate = 4,
        Bore = 5,
        NumberOfCylinders = 6,
        CurbWeight = 7,
        GrossVehicleWeightRating = 8,
        RegisterAsCommercialAndPassengerVehicle = 9,
        RegisterAsPassengerVehicle = 10,
        RegisterElectronically = 11,
        EnrolledOReGO = 12,
        CollectRecreationFee = 13,
        ElectAletrnativeFuelLicensePlate = 14,
        CertificateOfOrigin = 15,
        LienWithUCC = 16,
        InProgramArea = 17,
        CollectLienFees = 18,
        TaxDistrictID = 19,
        Term = 20,
        FirstRegistrationDate = 21,
        Price = 22,
        MSRP = 23,
        BaseMSRP = 24,
        EPAAvg = 25,
        PayRegistrationFeeForTwoMonths = 26,
    }
}
