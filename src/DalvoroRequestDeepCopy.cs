/*
 * Creates a standalone copy of a DalvoroRequest. Its int arrays, garaged info, debug program ids
 * and altered payment-scan settings are cloned inline, while Lease, Retail, Vehicle and each
 * tradeIn entry are passed to their own DeepCopy helpers. A second extension reports whether a
 * payment scan is driven by price.
 */
using System.Collections.Generic;
using System.Linq;

namespace DALVORO.Core
{
    public static class DalvoroRequestDeepCopy
    {
        public static DalvoroRequest deepCopy(this DalvoroRequest src)
        {
            // A null input gives null, so a caller copying an optional request needs no check.
            if (src == null) return null;
            // Account and the market fields are assigned without allocation. The arrays
            // (creditScore, bestForCreditScore, the geoLocation variants and DEBUG.programId) go
            // through new List<int>(...).ToArray(), so each copy owns its storage. tradeIn entries
            // are mapped one by one, so a null tradeIn stays null and an empty one yields an empty
            // array.
            return new DalvoroRequest() {
                callTimeStampLocalTimeZone = src.callTimeStampLocalTimeZone,
                Account = src.Account,
                composedFromLegacyRequest=src.composedFromLegacyRequest,
                rateMarket=src.rateMarket,
                taxMarket=src.taxMarket,
                dealerMarket=src.dealerMarket,
                creditScore =src.creditScore!=null? new List<int>(src.creditScore).ToArray():null,
                bestForCreditScore= src.bestForCreditScore != null ? new List<int>(src.bestForCreditScore).ToArray() : null,
                garagedInfo = src.garagedInfo == null ? null : new DalvoroGaragedInfo()
                {
                    City = src.garagedInfo.City,
                    salesTaxRate = src.garagedInfo.salesTaxRate,
                    State = src.garagedInfo.State
                },
                geoLocation = src.geoLocation != null ? new List<int>(src.geoLocation).ToArray():null,
                geoLocationTransactionFee= src.geoLocationTransactionFee != null ? new List<int>(src.geoLocationTransactionFee).ToArray() : null,
                geoLocationTaxDistrict= src.geoLocationTaxDistrict != null ? new List<int>(src.geoLocationTaxDistrict).ToArray() : null,
                Lease = DalvoroRequestLeaseDeepCopy.deepCopy(src.Lease),
                Retail = DalvoroRequestRetailDeepCopy.deepCopy(src.Retail),
                scanMode = src.scanMode,
                includeZeroValueRebates = src.includeZeroValueRebates,
                DEBUG = src.DEBUG == null ? null : new DalvoroDEBUG() { programId = src.DEBUG.programId != null ? new List<int>(src.DEBUG.programId).ToArray() : null },
                Vehicle = DalvoroRequestVehicleDeepCopy.deepCopy(src.Vehicle),
                tradeIn = src.tradeIn == null ? null : src.tradeIn.Select(f => TradeInDeepCopy.deepCopy(f)).ToArray(),
                Altered = src.Altered == null ? null : new DalvoroAltered()
                {
                    paymentScan = src.Altered.paymentScan == null ? null : new DalvoroPaymentScanAltered()
                    {
                        Price = src.Altered.paymentScan.Price
                        , desiredPaymentTolerance = src.Altered.paymentScan.desiredPaymentTolerance
                    }
                }
            };
        }
    }

    public static class DalvoroRequestExtension {
        /// <summary>
        /// Uses null-conditional access, so it returns false when the request, Altered or
        /// paymentScan is null. It returns true whenever Price holds a value, including zero.
        /// </summary>
        public static bool isPaymentScanBasedOnPrice(this DalvoroRequest src)
            => src?.Altered?.paymentScan?.Price != null;
    }
}
