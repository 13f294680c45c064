/*
 * Copies a trade-in by rebuilding its Lease, Purchase and Total tuples and every entry of Item as
 * new TradeInTuple objects with the same eight values, while Id is copied as is. A tuple or Item
 * array that is null in the source stays null in the copy. An empty Item array gives a new empty
 * array.
 */
using System;
using System.Linq;

namespace DALVORO.Core
{
    /// <summary>
    /// Each trade-in tuple gets a fresh copy of all its fields, so edits to the copy never reach
    /// the source.
    /// </summary>
    public static class TradeInDeepCopy
    {
        /// <summary>
        /// Returns null for null input, otherwise a new TradeIn.
        /// </summary>
        public static TradeIn deepCopy(this TradeIn src)
        {
            if (src == null) return null;
            // The same eight fields are listed for every tuple, so a field added to TradeInTuple
            // has to be added to all four blocks, or copies keep its default. Item entries are
            // rebuilt one by one through Select, so both the array and its tuples are new.
            return new TradeIn {
                Id = src.Id,
                Lease = src.Lease == null ? null : new TradeInTuple
                {
                    ACV = src.Lease.ACV,
                    Allowance = src.Lease.Allowance,
                    bookValue = src.Lease.bookValue,
                    payOff = src.Lease.payOff,
                    Division = src.Lease.Division,
                    isLeased = src.Lease.isLeased,
                    Type = src.Lease.Type,
                    DesiredCashBack = src.Lease.DesiredCashBack,
                },
                Purchase = src.Purchase == null ? null : new TradeInTuple
                {
                    ACV = src.Purchase.ACV,
                    Allowance = src.Purchase.Allowance,
                    bookValue = src.Purchase.bookValue,
                    payOff = src.Purchase.payOff,
                    Division = src.Purchase.Division,
                    isLeased = src.Purchase.isLeased,
                    Type = src.Purchase.Type,
                    DesiredCashBack = src.Purchase.DesiredCashBack,
                },
                Total = src.Total == null ? null : new TradeInTuple
                {
                    ACV = src.Total.ACV,
                    Allowance = src.Total.Allowance,
                    bookValue = src.Total.bookValue,
                    payOff = src.Total.payOff,
                    Division = src.Total.Division,
                    isLeased = src.Total.isLeased,
                    Type = src.Total.Type,
                    DesiredCashBack = src.Total.DesiredCashBack,
                },
                Item = src.Item?.Select(f => new TradeInTuple
                {
                    ACV = f.ACV,
                    Allowance = f.Allowance,
                    bookValue = f.bookValue,
                    Division = f.Division,
                    isLeased = f.isLeased,
                    payOff = f.payOff,
                    Type = f.Type,
                    DesiredCashBack = f.DesiredCashBack,
                }).ToArray(),
            };
        }

    }
}
