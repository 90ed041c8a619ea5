/*
 * Wraps a Dictionary whose indexer returns default(V) for a missing key instead of throwing. Add
 * still throws on a duplicate key, and Remove ignores keys that are absent.
 */
using System.Collections;
using System.Collections.Generic;

namespace ZalreVia.Control {
	public class GenericHashTable<K, V> : IEnumerable<KeyValuePair<K, V>> {
		private Dictionary<K, V> cache;

		public GenericHashTable() {
			cache = new Dictionary<K, V>();
		}

		public IEnumerator<KeyValuePair<K, V>> GetEnumerator () {
			return cache.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return cache.GetEnumerator();
		}

			

		public Dictionary<K, V>.ValueCollection Values {
			get {
				return cache.Values;
			}
		}

		public void Add(K key, V value) {
			cache.Add(key, value);
		}

		public int Count {
			get { 
				return cache.Count;
			}
		}

		public void Clear() {
			cache.Clear();
		}

		public void Remove(K key) {
			cache.Remove(key);
		}

		public V this[K key] {
			get { 
				if (cache.ContainsKey(key)) {
					return cache[key];
				}
				return default(V);
			}
			// Assignment adds the key or replaces its value, so unlike Add it never fails on a
			// duplicate.
			set {
				cache[key] = value;
			}
		}
	}
}
