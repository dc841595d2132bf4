using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RenvaNix.Util
{
	/// <summary>
	/// Helpers for collections.
	/// </summary>
	public static class CollectionUtil
	{
		/// <summary>
		/// True for null or for a collection with no element.
		/// </summary>
		public static bool IsNullOrEmpty(this IEnumerable collection)
		{
			if (collection == null) return true;
			var asCollection = collection as ICollection;
			if (asCollection != null) return asCollection.Count == 0;
			var enumerator = collection.GetEnumerator();
			return !enumerator.MoveNext();
		}

		/// <summary>
		/// Typed form of IsNullOrEmpty, for callers naming the element type.
		/// </summary>
		public static bool IsNullOrEmpty<T>(this IEnumerable<T> collection)
		{
			return IsNullOrEmpty((IEnumerable)collection);
		}

		/// <summary>
		/// Destroys the GameObject of every element, then empties the list.
		/// </summary>
		public static void DestroyAllAndClear<T>(this List<T> list) where T : Component
		{
			if (list == null) return;
			foreach (var elem in list)
			{
				if (elem != null)
				{
					Object.Destroy(elem.gameObject);
				}
			}
			list.Clear();
		}

		/// <summary>
		/// Destroys the GameObject of the element at index and removes it from the list.
		/// </summary>
		public static void DestroyAndRemoveAt<T>(this List<T> list, int index) where T : Component
		{
			var elem = list[index];
			if (elem != null)
			{
				Object.Destroy(elem.gameObject);
			}
			list.RemoveAt(index);
		}
	}
}
