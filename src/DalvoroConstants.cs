/*
 * Gathers engine-wide constants, term tables and enumerations shared across the core, plus
 * extension methods that map legacy market codes to US states. The field initializers allocate the
 * two generic term arrays, and the static constructor then fills them with consecutive terms
 * before any static field is first read. toState resolves each legacy market to a USState, and
 * toStateString returns that state's name, so both depend on the LegacyMarketEnum and USState
 * declarations staying aligned.
 */
using MarketScan.Rebates;
using Newtonsoft.Json;
using System;

namespace DALVORO.Core
{
    public static class DalvoroConstants
    {
        /// <summary>
        /// Both strings here are const, so their values are copied into every compiled caller, and
        /// a change reaches other assemblies only once they are rebuilt.
        /// </summary>
        public const string Engine = "DALVORO";

        /// <summary>
        /// the version string is readd by DALVORO to identify the executation engine version
        /// in outside calls - we verify teh current variable to be differetn form 
        /// "DALVORO_VERSON" style alowing us to test whether the value has really changed
        /// as we cannot keep trak of the build manually and the QA process may not always 
        /// update the variable - thsi string needs to targeted a bit
        /// and norammly when the engine or its data files are uppdated without modifing the exe itsself
        /// suffix we are using:
        /// letter 'w' : sample - permitted rates filtering are set to be off in the config 
        /// </summary>

        public const string EngineVersion = "1.0.7.2023.1.26-CAN";
        
        /// <summary>
        /// terms allowed for lease program
        /// </summary>
        public static int[] LegacyLeaseTerms = new int[]
        {
            12,  15,  18,  21,  24,  25,  26,  27,  28,  30,  31,  32,
            33,  34,  36,  37,  38,  39,  40,  41,  42,  43,  44,  45,
            46,  48,  49,  50,  51,  52,  54,  57,  60,  66,  72
        };

        /// <summary>
        /// terms allowed for retail program
        /// </summary>
        /// 
        public static int[] LegacyRetailTerms = new int[]
        {
            12,  18,  24, 30,  36,  42,  48,  54, 60, 63, 66, 72, 75, 78, 84, 88, 90, MAXLEGACYRETAILTERM
        };

        public const int MAXLEASETERM = 100;
        /// <summary>
        /// Sets the length of RetailGenericTerms, so the generic retail table covers terms 1
        /// through 360.
        /// </summary>
        public const int MAXRETAILTERM = 360;
        /// <summary>
        /// Sets the length of LegacyRetailGenericTerms and is also the last entry of
        /// LegacyRetailTerms, so both legacy tables top out at 96. A const can be used in a static
        /// array initializer without depending on field initialization order.
        /// </summary>
        public const int MAXLEGACYRETAILTERM = 96;

        /// <summary>
        /// likely only the 96 terms work, but we updated the GUI to work to 360
        /// so a lot of 360 loan terms out there for 360 in given rate are generated
        /// we need work on the program to scan the wider range of RetailGenericTerms is the issue.
        /// </summary>
        public static int[] LegacyRetailGenericTerms = new int[MAXLEGACYRETAILTERM];
        /// <summary>
        /// Allocated here with every entry zero; the static constructor then writes the actual term
        /// values.
        /// </summary>
        public static int[] RetailGenericTerms = new int[MAXRETAILTERM];

        /// <summary>
        /// Static field initializers run before this body, so both arrays already exist, filled
        /// with zeros, when the loops write to them.
        /// </summary>
        static DalvoroConstants()
        {
            for (int i = 0; i < MAXLEGACYRETAILTERM; i++)
            {
                // Each slot holds its one-based term, so index i gives term i + 1: index 0 holds 1
                // and index 95 holds 96.
                LegacyRetailGenericTerms[i] = i + 1;
            }
            for (int i = 0; i < MAXRETAILTERM; i++)
            {
                // Same pattern over 360 slots: index 0 holds 1 and index 359 holds 360, with no
                // gaps or repeats.
                RetailGenericTerms[i] = i + 1;
            }
        }

        public const double MAXAPR = 99;

        public const int TEST_XXX0001_VEHICLEID = 76970;

        /// <summary>
        /// Enums here are nested, so outside code names them as DalvoroConstants.ScanModeEnum and
        /// so on, as LenderNameCodeTier does. Their numeric values follow declaration order from
        /// zero unless set, so inserting or reordering members shifts the values of every member
        /// after them.
        /// </summary>
        public enum ScanModeEnum { Lease, Retail, mPencil };

        /// <summary>
        /// Undefined comes first, so it has value 0, which is also what an unset field of this type
        /// holds.
        /// </summary>
        public enum ValueTypeEnum { Undefined, Integer, Decimal, Boolean, String, Date };
        public enum ValueRequirementEnum { Undefined, Required, Optional };

        public enum ZeroDueAtSigningEnum { zdsNA, zdsNoCash, zdsNoCashTradeIn };

        public enum RateFilterType
        {
            APR,
            FordFlexDecreasePct
        }

        public enum RoundingStrategy
        {
            RoundUp,
            RoundDown,
            Exact
        };

        public enum DollarPercentEnum
        {
            Dollar,
            Percent
        };

        public enum MonthlyUseTaxExemptionStrategy { Partial, RoundUp, RoundDown };

        public enum SingleArticleTaxMethod { None, PortionAbove, Total };

        public enum CapCostReductionTaxCollectTypeEnum { Upfront, Inception, CapCost };

        public enum PersonalPropertyTaxLenderTypeEnum
        {
            None,
            Ford,
            Ally,
            VCI
        }

        public enum OverrideTypeEnum
        {
            Residual,
            Rate,
            OnePayRate,
            MaxAdvance,
            AcquisitionFee
        }

        public const int BOOK_MSIS_PACKAGEOPTION = 10;

        public enum ScanTypeEnum { Price, Profit, Payment, Maxi };

        public enum SpecialStandardEnum { Both, Special, Standard };

        /// <summary>
        /// Undefined is first and therefore 0, so a default bookEnum reads as Undefined rather than
        /// Residual.
        /// </summary>
        public enum bookEnum
        {
            Undefined,
            Residual,
            KBB,
            NADA,
            BBK,
            ABP,
            OriginalMSRP,

            Invoice
        }

        public enum retailUsedWholesaleType
        {
            WholesaleOrTradeIn, Retail
        }

        public enum retailAdvanceTypeNew
        {
            Undefined, Cost, MSRP
        }

        public enum wholesaleretailTypeEnum
        {
            Undefined, Wholesale, Retail
        }

        public enum vehicleConditionEnum
        {
            None, ExtraClean, Clean, Average, Rough
        }

        /// <summary>
        /// NCA, SCA and SDC all resolve to CA in toState, and IND, ORE and SOD stand for IN, OR and
        /// SD. The Canadian provinces follow SDC, so they hold the highest values and have no
        /// USState counterpart.
        /// </summary>
        public enum LegacyMarketEnum
        {
            AL, AK, AZ, AR, NCA, CO, CT, DE,
            FL, GA, HI, ID, IL, IND, IA, KS,
            KY, LA, ME, MD, MA, MI, MN, MS,
            MO, MT, NE, NV, NH, NJ, NM, NY,
            NC, ND, OH, OK, ORE, PA, RI, SC,
            SOD, TN, TX, UT, VT, VA, WA, WV,
            WI, WY, DC,
            SCA, SDC,

            // Canada
            AB, BC, MB, NB, NL, NT, NS, NU, ON, PE, QC, SK, YT
        };


        /// <summary>
        /// Uses the two-letter codes CA, IN, OR and SD, which LegacyMarketEnum spells differently
        /// or splits. DC is last and is also toState's fallback.
        /// </summary>
        public enum USState
        {
            AL, AK, AZ, AR, CA, CO, CT, DE,
            FL, GA, HI, ID, IL, IN, IA, KS,
            KY, LA, ME, MD, MA, MI, MN, MS,
            MO, MT, NE, NV, NH, NJ, NM, NY,
            NC, ND, OH, OK, OR, PA, RI, SC,
            SD, TN, TX, UT, VT, VA, WA, WV,
            WI, WY, DC 
        };


        /// <summary>
        /// Extension method on LegacyMarketEnum, callable as market.toState(). Each US market maps
        /// to exactly one state, and the three California codes collapse into one. Example:
        /// LegacyMarketEnum.ORE returns USState.OR, and SCA returns USState.CA.
        /// </summary>
        public static USState toState(this LegacyMarketEnum region)
        {
            switch (region)
            {
                case LegacyMarketEnum.AL: return USState.AL;
                case LegacyMarketEnum.AK: return USState.AK;
                case LegacyMarketEnum.AZ: return USState.AZ;
                case LegacyMarketEnum.AR: return USState.AR;
                // Stacked case labels share the single return below, so any of these three gives
                // USState.CA.
                case LegacyMarketEnum.NCA:
                case LegacyMarketEnum.SCA:
                case LegacyMarketEnum.SDC:
                    return USState.CA;
                case LegacyMarketEnum.CO: return USState.CO;
                case LegacyMarketEnum.CT: return USState.CT;
                case LegacyMarketEnum.DE: return USState.DE;
                case LegacyMarketEnum.FL: return USState.FL;
                case LegacyMarketEnum.GA: return USState.GA;
                case LegacyMarketEnum.HI: return USState.HI;
                case LegacyMarketEnum.ID: return USState.ID;
                case LegacyMarketEnum.IL: return USState.IL;
                // The legacy spelling differs here: IND becomes IN.
                case LegacyMarketEnum.IND: return USState.IN;
                case LegacyMarketEnum.IA: return USState.IA;
                case LegacyMarketEnum.KS: return USState.KS;
                case LegacyMarketEnum.KY: return USState.KY;
                case LegacyMarketEnum.LA: return USState.LA;
                case LegacyMarketEnum.ME: return USState.ME;
                case LegacyMarketEnum.MD: return USState.MD;
                case LegacyMarketEnum.MA: return USState.MA;
                case LegacyMarketEnum.MI: return USState.MI;
                case LegacyMarketEnum.MN: return USState.MN;
                case LegacyMarketEnum.MS: return USState.MS;
                case LegacyMarketEnum.MO: return USState.MO;
                case LegacyMarketEnum.MT: return USState.MT;
                case LegacyMarketEnum.NE: return USState.NE;
                case LegacyMarketEnum.NV: return USState.NV;
                case LegacyMarketEnum.NH: return USState.NH;
                case LegacyMarketEnum.NJ: return USState.NJ;
                case LegacyMarketEnum.NM: return USState.NM;
                case LegacyMarketEnum.NY: return USState.NY;
                case LegacyMarketEnum.NC: return USState.NC;
                case LegacyMarketEnum.ND: return USState.ND;
                case LegacyMarketEnum.OH: return USState.OH;
                case LegacyMarketEnum.OK: return USState.OK;
                case LegacyMarketEnum.ORE: return USState.OR;
                case LegacyMarketEnum.PA: return USState.PA;
                case LegacyMarketEnum.RI: return USState.RI;
                case LegacyMarketEnum.SC: return USState.SC;
                case LegacyMarketEnum.SOD: return USState.SD;
                case LegacyMarketEnum.TN: return USState.TN;
                case LegacyMarketEnum.TX: return USState.TX;
                case LegacyMarketEnum.UT: return USState.UT;
                case LegacyMarketEnum.VT: return USState.VT;
                case LegacyMarketEnum.VA: return USState.VA;
                case LegacyMarketEnum.WA: return USState.WA;
                case LegacyMarketEnum.WV: return USState.WV;
                case LegacyMarketEnum.WI: return USState.WI;
                case LegacyMarketEnum.WY: return USState.WY;

                // Reached by LegacyMarketEnum.DC, by every Canadian province such as ON or QC, and
                // by any integer cast to the enum that matches no member; all of these give
                // USState.DC.
                default: return USState.DC; // wrong and dirty hack
            };
        }


        /// <summary>
        /// Returns the member name of the mapped state, for example "CA" for NCA and "DC" for AB,
        /// because Enum.ToString on a defined value yields its name.
        /// </summary>
        public static string toStateString(this LegacyMarketEnum market)
        {
            return toState(market).ToString();
        }

        public enum LegacyRetailBookKindEnum
        {
            bkUnspecified,
            bkKelleyRetail,
            bkBlackBookRetail,
            bkNADARetail,
            bkALG,
            bkKelleyWholesale,
            bkBlackBookWholesale,
            bkNADAWholesale,
            bkKelleyTradeIn,
            bkBlackBookTradeIn,
            bkNADATradeIn,
            bkKelleyBaseRetail,
            bkKelleyBaseRetailWithMileage,
            bkNADAWholesaleWithMileageDeducts,
            bkKelleyWholesaleWithMileageDeducts,
            bkBlackBookWholesaleWithMileageDeducts,
            bkAuctionBlockPrice,
            bkOriginalMSRP,
            bkInvoiceAmount,
            bkKelleyRetailOrABP,
            bkNADARetailOrABP,
            bkBlackBookRetailOrABP,
            bkKelleyWholesaleOrABP,
            bkNADAWholesaleOrABP,
            bkBlackBookWholesaleOrABP,
            bkNADAWholesaleAverage,
            bkNADAWholesaleRough
        }

        public enum LegacyRetailAdvanceBookEnum { Undefined, KBB, NADA, BBK, AuctionBlockPrice, MSRP, Invoice, MMRValue }

        public enum VehicleKind { Passenger, Commercial }

        public enum vehicleOrigin { Domestic, Import }

        public enum AddDeductionEnum { commerisalUse, manualTransmission, noAirConditioner }

        public enum CalcTypeEnum { M, F, G, S, B } // null - P

        public enum DealPropertyTypeEnum
        {
            MiscFee,
            WarrantyCost,
            WarrantyCharge,
            BaseSellingPrice,
            DealerCost,
            SellingPrice,
            PriceAdjustment,
            AdjustedSellingPrice,
            NegativeEquity,
            DownPayment,
            DownPaymentTax,
            TaxesAndFees,
            TaxOnFees,
            AcquisitionFee,
            FeesFromInception,
            CustomFee
        }

        public enum VehicleMunicipalityPriceTypeEnum
        {
            /// <summary>
            /// The only member has an explicit value, so default(VehicleMunicipalityPriceTypeEnum)
            /// is 0, which matches no named member.
            /// </summary>
            SuskatchewanInsurancePremium = 62
            
        }

        public enum WeightType { Curb, GVWR }

        public enum VehicleType
        {
            Unknown, Car, Truck, SUV, MiniVan
        }

        public enum LeaseRetailTypeEnum { Lease, Retail };

        /// <summary>
        /// NotWaived is first and therefore 0, so an unset value reads as not waived.
        /// </summary>
        public enum FirsPaymentWaiveTypeEnum
        {
            NotWaived,
            Waived,
            WaivedByRebate,
            WaivedByDealer

        };

        public enum DateRange3Item
        {
            LessThanYear,
            YearPlus,
            TwoYearsPlus
        };

        public enum LoanDemoActionEnum
        {
            /// <summary>
            /// Values are set explicitly: NotFound is -1, Hide is 0 and Show follows as 1, so a
            /// zero default means Hide.
            /// </summary>
            NotFound = -1,
            Hide = 0,
            Show
        }

        public enum TransactionType
        {
            Any,
            OriginalRegistration,
            Transfer
        }



    }
}
