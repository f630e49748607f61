using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using ModelExtensions = Alrinor.Sprout.Model.MetadataProviderExtensions;

namespace Alrinor.Sprout.Operations
{
	/// <summary>
	/// The part's files import both Alrinor.Sprout.Dom and Alrinor.Sprout.Model, whose extension classes both declare these
	/// methods; declared in this namespace, these are found first and hand on to the model's.
	/// </summary>
	public static class EntityCollectionExtensions
	{
		public static EntitySet<T> ToEntitySet<T>(this IEnumerable<T> enumerable) where T : class, IMetadataProvider
			=> ModelExtensions.ToEntitySet(enumerable);

		public static EntityDictionary<T> ToEntityDictionary<T>(this IEnumerable<T> enumerable) where T : class, IMetadataProvider
			=> ModelExtensions.ToEntityDictionary(enumerable);

		public static EntityDictionary<TKey, TValue> ToEntityDictionary<TKey, TValue>(this IEnumerable<TValue> enumerable, Func<TValue, TKey> keySelector) where TKey : class, IMetadataProvider
			=> ModelExtensions.ToEntityDictionary(enumerable, keySelector);

		public static EntityDictionary<TKey, TValue> ToEntityDictionary<T, TKey, TValue>(this IEnumerable<T> enumerable, Func<T, TKey> keySelector, Func<T, TValue> valueSelector) where TKey : class, IMetadataProvider
			=> ModelExtensions.ToEntityDictionary(enumerable, keySelector, valueSelector);
	}
}
