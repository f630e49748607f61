/*
 * Keeps unique items in a SortedDictionary that maps each item to itself, so enumeration and
 * CopyTo return items in the dictionary's key order.
 */
using System;
using System.Collections.Generic;

namespace SelviZa.PrivateUtilities
{
	public class Set<Type>
	   : ICollection<Type>
	{
		/// <summary>
		/// With the default comparer, comparing items of a type that is not comparable throws at
		/// runtime.
		/// </summary>
		SortedDictionary<Type, Type> dictionary = new SortedDictionary<Type, Type>();

		public void Add(Type item)
		{
			// SortedDictionary.Add throws on an existing key, so this check makes a duplicate add
			// a silent no-op.
			if (Contains(item))
				return;
			dictionary.Add(item, item);
		}

		public void Clear()
		{
			dictionary.Clear();
		}

		public bool Contains(Type item)
		{
			return dictionary.ContainsKey(item);
		}

		public void CopyTo(Type[] array, int arrayIndex)
		{
			foreach (KeyValuePair<Type, Type> kvp in dictionary)
			{
				// Writes Count items starting at arrayIndex, in key order.
				array[arrayIndex++] = kvp.Key;
			}
		}

		public int Count
		{
			get
			{
				return dictionary.Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public bool Remove(Type item)
		{
			return dictionary.Remove(item);
		}

		public IEnumerator<Type> GetEnumerator()
		{
			foreach (KeyValuePair<Type, Type> kvp in dictionary)
				yield return kvp.Key;
			yield break;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			foreach (KeyValuePair<Type, Type> kvp in dictionary)
				yield return kvp.Key;
			yield break;
		}
	}
}
