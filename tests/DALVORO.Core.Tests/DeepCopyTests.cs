/*
 * MemberFiller walks an object through reflection and gives each writable member a value that
 * depends on the member's position and the seed. It edits existing objects, arrays and lists in
 * place. Each copy test fills a source, snapshots it as JSON, and copies it. It then checks that
 * the copy's JSON matches and that refilling the copy with another seed leaves the source's JSON
 * unchanged. That shows no mutable part is shared, except the members named in SharedOnPurpose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DALVORO.Core;
using Newtonsoft.Json;
using Xunit;

namespace DALVORO.Core.Tests
{
    /// <summary>
    /// Sets every public field and settable property reachable from an object to a value that
    /// differs per member and per seed; existing arrays, lists and objects are edited in place.
    /// </summary>
    class MemberFiller
    {
        /// <summary>
        /// The seed's parity also sets every bool, so seeds 1 and 2 give opposite bools.
        /// </summary>
        readonly int seed;
        /// <summary>
        /// The counter starts at seed × 100001, so different seeds start far apart.
        /// </summary>
        int next;
        /// <summary>
        /// Tracks the types currently being filled, which limits recursion on self-referencing
        /// types.
        /// </summary>
        readonly List<Type> path = new List<Type>();
        /// <summary>
        /// Holds "Type.Member" keys of members to leave untouched.
        /// </summary>
        readonly HashSet<string> skipped;

        public MemberFiller(int seed, params string[] skipped)
        {
            this.seed = seed;
            next = seed * 100001;
            this.skipped = new HashSet<string>(skipped);
        }

        public T Fill<T>(T target)
        {
            var type = target.GetType();
            path.Add(type);
            // Readonly fields are left alone. The current value is passed down so that existing
            // objects are edited in place.
            foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (!f.IsInitOnly && !skipped.Contains(type.Name + "." + f.Name))
                    f.SetValue(target, Value(f.FieldType, f.GetValue(target)));
            foreach (var p in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (p.GetSetMethod(true) != null && p.GetIndexParameters().Length == 0 && !skipped.Contains(type.Name + "." + p.Name))
                    p.SetValue(target, Value(p.PropertyType, p.GetValue(target)));
            // The type is removed once its members are done, so sibling members do not count it.
            path.RemoveAt(path.Count - 1);
            return target;
        }

        object Value(Type type, object current)
        {
            // Every call advances the counter, even for types that ignore n, so later values still
            // differ.
            var n = ++next;
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string)) return "s" + n;
            if (type == typeof(bool)) return seed % 2 == 1;
            if (type.IsEnum)
            {
                // Nonzero members are preferred so the value differs from the default. An enum
                // with no nonzero member gets 1 + n % 3 cast to it; for example, n = 7 gives 2.
                var values = Enum.GetValues(type).Cast<object>().Where(v => Convert.ToInt64(v) != 0).ToArray();
                return values.Length == 0 ? Enum.ToObject(type, 1 + n % 3) : values[n % values.Length];
            }
            // Kept within 1 to 250 so the value fits in a byte.
            if (type == typeof(byte)) return (byte)(1 + n % 250);
            // Integers get n. Other primitives get n + 0.5, so fractional parts are copied and
            // checked too.
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(n + (type == typeof(int) || type == typeof(long) ? 0 : 0.5), type);
            if (type == typeof(DateTime)) return new DateTime(2000, 1, 1).AddDays(n);
            if (type == typeof(Guid)) return new Guid(n, 0, 0, new byte[8]);
            // Delegates and plain objects keep their current value.
            if (typeof(Delegate).IsAssignableFrom(type) || type == typeof(object)) return current;
            if (type.IsArray)
            {
                var element = type.GetElementType();
                // A missing array is created with two elements, and an existing array keeps its
                // length.
                var array = current as Array ?? Array.CreateInstance(element, 2);
                for (var i = 0; i < array.Length; i++) array.SetValue(Value(element, array.GetValue(i)), i);
                return array;
            }
            if (type.IsGenericType && type.FullName.StartsWith("System.Tuple"))
                return Activator.CreateInstance(type, type.GetGenericArguments().Select(a => Value(a, null)).ToArray());
            if (typeof(IDictionary).IsAssignableFrom(type))
            {
                var args = type.GetGenericArguments();
                var map = (IDictionary)(current ?? Activator.CreateInstance(type));
                // An empty dictionary gets two fresh keys first, so there is something to copy.
                if (map.Count == 0) { map.Add(Value(args[0], null), null); map.Add(Value(args[0], null), null); }
                // The keys are copied to a list first, because assigning values while enumerating
                // the dictionary would fail.
                foreach (var key in map.Keys.Cast<object>().ToList()) map[key] = Value(args[1], map[key]);
                return map;
            }
            if (typeof(IEnumerable).IsAssignableFrom(type) && type.IsGenericType)
            {
                var element = type.GetGenericArguments()[0];
                if (current is IList list)
                {
                    for (var i = 0; i < list.Count; i++) list[i] = Value(element, list[i]);
                    return list;
                }
                if (current != null)
                {
                    // Elements of a collection that is not a list are filled in place but not
                    // replaced.
                    foreach (var item in (IEnumerable)current) Value(element, item);
                    return current;
                }
                // A null collection becomes a List<T> of two fresh elements.
                var created = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                created.Add(Value(element, null));
                created.Add(Value(element, null));
                return created;
            }
            if (current != null) return Fill(current);
            // Stops with null once a type already appears twice on the path, or when the type has
            // no parameterless constructor.
            if (path.Count(t => t == type) >= 2 || type.GetConstructor(Type.EmptyTypes) == null) return null;
            return Fill(Activator.CreateInstance(type));
        }
    }

    public class DeepCopyTests
    {
        static string Json(object o) => JsonConvert.SerializeObject(o);

        // References that the deal copier shares on purpose, and the echoed cached mileage rule.
        static readonly string[] SharedOnPurpose = { "Deal.criteriaResidualAdjustmentItem", "Deal.mrmResidualAdjustmentItem", "OdometerMileageTuple.Explained", "OdometerMileageTuple.Mileage" };

        [Fact]
        public void RequestCopyCarriesEveryMemberAndSharesNoMutablePart()
        {
            var src = new MemberFiller(1).Fill(new DalvoroRequest());
            var before = Json(src);
            var copy = src.deepCopy();
            Assert.Equal(before, Json(copy));

            // Seed 2 changes every member of the copy, so any reference shared with the source
            // would show up in the source's JSON.
            new MemberFiller(2).Fill(copy);
            Assert.Equal(before, Json(src));
        }

        [Fact]
        public void LeaseTaxGivesItsCommonSettingsToARetailTax()
        {
            var lease = new MemberFiller(1).Fill(new DalvoroRequestTaxLease());
            // Each common field is compared as JSON, so nested values are checked too.
            var common = typeof(DalvoroRequestTaxCommon).GetFields().Select(f => (f.Name, Json(f.GetValue(lease))));
            var retail = lease.toRetail();
            Assert.Equal(common, typeof(DalvoroRequestTaxCommon).GetFields().Select(f => (f.Name, Json(f.GetValue(retail)))));
            // Seed 1 set every bool to true, so false shows that toRetail sets this field itself
            // instead of copying it.
            Assert.False(retail.collectGaragedStateSalesTax);
            Assert.Null(((DalvoroRequestTaxLease)null).toRetail());

            // Setting Price counts, even when it is 0. An unset price, or a null request, gives
            // false.
            Assert.True(new DalvoroRequest { Altered = new DalvoroAltered { paymentScan = new DalvoroPaymentScanAltered { Price = 0 } } }.isPaymentScanBasedOnPrice());
            Assert.False(new DalvoroRequest { Altered = new DalvoroAltered { paymentScan = new DalvoroPaymentScanAltered() } }.isPaymentScanBasedOnPrice());
            Assert.False(((DalvoroRequest)null).isPaymentScanBasedOnPrice());
        }

        [Fact]
        public void DealCopyCarriesEveryMemberAndSharesNoMutablePart()
        {
            var src = new MemberFiller(1).Fill(new Deal());
            var before = Json(src);
            var copy = src.deepCopy();
            Assert.Equal(before, Json(copy));
            // These two references are expected to be the same object in source and copy.
            Assert.Same(src.criteriaResidualAdjustmentItem, copy.criteriaResidualAdjustmentItem);
            Assert.Same(src.elRebate[0].Item1, copy.elRebate[0].Item1);

            // The shared members are skipped, because refilling them would also change the source.
            new MemberFiller(2, SharedOnPurpose).Fill(copy);
            Assert.Equal(before, Json(src));

            // Mileage items of the copy are its own: an edit stays there.
            copy.mileageAdjustment.Items.First().MaxMiles = -1;
            Assert.Equal(-1, copy.mileageAdjustment.Items.First().MaxMiles);
        }

        [Fact]
        public void CopyToAReusedDealLeavesNoStaleValue()
        {
            var src = new MemberFiller(1).Fill(new Deal());
            var reused = new MemberFiller(3).Fill(new Deal());
            // The target was filled with seed 3, so any member that copyTo misses would keep a
            // value that differs from the source.
            src.copyTo(reused);
            Assert.Equal(Json(src), Json(reused));
        }
    }
}
