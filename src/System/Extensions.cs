/*
 * Supplies small helpers in the System namespace: a get-or-create dictionary lookup, an emptiness
 * test for Newtonsoft JSON tokens, and a contract resolver that writes properties in name order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace System {
	public static class DictionaryExtension {
		public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, Func<TValue> valueCreator) {
			TValue returnValue;

			// valueCreator runs only when the key is missing, and its result is stored before
			// being returned, so a later call with the same key gets that same value.
			if (!dictionary.TryGetValue(key, out returnValue)) {
				returnValue = valueCreator();
				dictionary.Add(key, returnValue);
			}

			return returnValue;
		}

		public static TValue GetOrAdd<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key) where TValue : new() {

			// Reuses the factory overload, so a missing key receives a fresh default-constructed
			// instance.
			return dictionary.GetOrAdd(key, () => {
				return new TValue();
			});
		}
	}

	public static class JsonExtensions {
		/// <summary>
		/// Check to see JToken for Emptyness
		/// </summary>
		/// <param name="token"></param>
		/// <returns>True or false</returns>
		public static bool IsNullOrEmpty(this JToken token) {
			// Null references, JSON null, arrays or objects with no values, and whitespace-only
			// strings all count as empty.
			return (token == null) ||
				   (token.Type == JTokenType.Array && !token.HasValues) ||
				   (token.Type == JTokenType.Object && !token.HasValues) ||
				   (token.Type == JTokenType.String && string.IsNullOrWhiteSpace(token + "")) ||
				   (token.Type == JTokenType.Null) ||
				   (token.Type == JTokenType.Float && token + "" == string.Empty && !double.TryParse(token+"", out double result)) ||
				   (token.Type == JTokenType.Integer && token + "" == string.Empty && !int.TryParse(token + "", out int intResult));
		}
	}

	public class OrderedContractResolver : DefaultContractResolver {
		protected override IList<JsonProperty> CreateProperties(Type type, MemberSerialization memberSerialization) {
			// Properties are sorted by name, so for example "Price" is written before "Rate"
			// regardless of declaration order.
			return base.CreateProperties(type, memberSerialization).OrderBy(p => p.PropertyName).ToList();
		}
	}
}
