/*
 * Copies security deposit items. Their data SortedList is copied by a dedicated overload that adds
 * each key and value pair into a new SortedList. All other fields of the item are assigned
 * directly into a new SecurityDepositItem.
 */
using System;
using System.Collections.Generic;

namespace DALVORO.Core
{
    public static class SecurityDepositItemDeepCopy
    {
        public static SortedList<decimal, double> deepCopy(this SortedList<decimal, double> src)
        {
            if (src == null) { return null; }

            SortedList<decimal, double> tgt = new SortedList<decimal, double>();
            // Pairs are read by index from Keys and Values, so they are added in the source's key
            // order. No duplicate key can reach Add, because the source's keys are already unique.
            // tgt is built with the default decimal comparer, whatever comparer src used.
            for (int i = 0; i < src.Count; i++) { tgt.Add(src.Keys[i], src.Values[i]); }
            return tgt;
        }

        public static SecurityDepositItem deepCopy(this SecurityDepositItem src)
        {
            if (src == null) { return null; }

            // data goes through the SortedList overload above. Every other member, including
            // Calculate and getBase, is assigned as it stands.
            return new SecurityDepositItem
            {
                AcquisitionFeeAdjustment = src.AcquisitionFeeAdjustment,
                Calculate = src.Calculate,
                getBase = src.getBase,
                Index = src.Index,
                data = deepCopy(src.data),
                MaxCreditScore = src.MaxCreditScore,
                MinCreditScore = src.MinCreditScore,
                Minimum = src.Minimum,
                MinRate = src.MinRate,
                Number = src.Number,
                ParticipationAllowed = src.ParticipationAllowed,
                PreviousCustomer = src.PreviousCustomer,
                RateAdjustment = src.RateAdjustment,
                Round = src.Round,
                Suffix = src.Suffix
            };

        }
    }
}
