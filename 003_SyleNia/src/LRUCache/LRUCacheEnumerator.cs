/*
 * Walks the cache's linked list from most to least recently used. The first MoveNext stays on the
 * first node, and each later call steps to Next until null. Reset goes back to the list's current
 * first node.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace LRUCache
{
	internal class LRUCacheEnumerator<T> : IEnumerator<T>
	{
		readonly LRUCache<T> Cache;
		LinkedListNode<T> CurrentNode;
		bool Started;

		internal LRUCacheEnumerator(LRUCache<T> cache)
		{
			Cache = cache;
			CurrentNode = cache.List.First;
		}

		T IEnumerator<T>.Current
		{
			get 
			{
				return CurrentNode.Value;
			}
		}

		void IDisposable.Dispose() {}

		object IEnumerator.Current
		{
			get
			{
				return CurrentNode.Value;
			}
		}

		bool IEnumerator.MoveNext()
		{
			if (!Started)
			{
				Started = true;
			}
			else if (CurrentNode != null)
			{
				CurrentNode = CurrentNode.Next;
			}

			return CurrentNode != null;
		}

		void IEnumerator.Reset()
		{
			CurrentNode = Cache.List.First;
			Started = false;
		}
	}
}
