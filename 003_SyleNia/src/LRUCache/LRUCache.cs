/*
 * Keeps a bounded set of items ordered from most to least recently used. A linked list holds the
 * order, with the newest item at the front. A dictionary maps each item to its list node, so
 * lookups, moves and removals don't have to scan the list. TryGetValue and Add move an item to the
 * front. Add on a full cache, and lowering Capacity, drop items from the tail, raising
 * DiscardingOldestItem for each one first.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LRUCache
{
	public class LRUCache<T> : ICollection<T>
	{
		internal LinkedList<T> List { get; set; }

		internal Dictionary<T, LinkedListNode<T>> Map { get; set; }

		int capacity;

		public int Capacity
		{
			get { return capacity; }
			set
			{
				capacity = value;
				// The constructor sets Capacity before Map exists, so the null check lets that
				// first assignment skip trimming. Setting capacity 2 on a cache of 5 removes the 3
				// oldest.
				while (Map != null && Count > capacity)
					RemoveLast();
			}
		}

		/// <summary>
		/// Raised with the item while it is still in both the list and the map.
		/// </summary>
		public event Action<T> DiscardingOldestItem;

		public LRUCache(int capacity)
		{
			if (capacity < 1) throw new ArgumentOutOfRangeException("capacity");

			Capacity = capacity;
			List = new LinkedList<T>();
			Map = new Dictionary<T, LinkedListNode<T>>();
		}

		/// <summary>
		/// A hit counts as a use: the node is moved to the front, so it becomes the last to be
		/// evicted.
		/// </summary>
		public bool TryGetValue(T item)
		{
			LinkedListNode<T> node;

			var found = Map.TryGetValue(item, out node);

			if (found)
			{
				List.Remove(node);
				List.AddFirst(node);
			}

			return found;
		}

		public void Add(T item)
		{
			if (item == null) throw new ArgumentNullException("item");
			LinkedListNode<T> node;

			var found = Map.TryGetValue(item, out node);

			// A duplicate is unlinked and reinserted at the front. Count does not grow, so nothing
			// is evicted.
			if (found)
			{
				Map.Remove(item);
				List.Remove(node);
			}
			else if (Count == Capacity)
			{
				RemoveLast();
			}

			List.AddFirst(item);
			Map[item] = List.First;
		}

		public bool Remove(T item)
		{
			LinkedListNode<T> node;

			if (Map.TryGetValue(item, out node))
			{
				Map.Remove(item);
				List.Remove(node);
				return true;
			}

			return false;
		}

		private void RemoveLast()
		{
			// Callers only reach here when the cache is non-empty, so List.Last is a node.
			var last = List.Last;
			DiscardingOldestItem?.Invoke(last.Value);
			List.Remove(last);
			Map.Remove(last.Value);
		}

		#region ICollection<T> Members

		public int Count
		{
			get
			{
				return Map.Count;
			}
		}

		bool ICollection<T>.IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public IEnumerator<T> GetEnumerator()
		{
			return new LRUCacheEnumerator<T> (this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new LRUCacheEnumerator<T> (this);
		}

		public void Clear()
		{
			List.Clear();
			Map.Clear();
		}

		public bool Contains(T item)
		{
			return Map.ContainsKey(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			// Copies in most-recent-first order.
			List.CopyTo(array, arrayIndex);
		}

		#endregion
	}
}
