/*
 * Keeps a one-to-one mapping between T1 and T2 values by holding a forward and a reverse
 * dictionary and updating both on every change, so lookups work from either side. Every mutating
 * member checks both sides before writing, so a rejected pair leaves neither dictionary altered.
 * Count, Keys, Values, Contains, CopyTo and enumeration read only the forward dictionary, which
 * works because both hold the same pairs.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
	public class TwoWayDictionary<T1, T2> : ITwoWayDictionary<T1, T2>
	{
		/// <summary>
		/// Forward map; together with _ReverseDictionary it holds exactly the same pairs, each one
		/// inverted.
		/// </summary>
		private readonly IDictionary<T1, T2> _NormalDictionary;
		private readonly IDictionary<T2, T1> _ReverseDictionary;


		public TwoWayDictionary()
		{
			_NormalDictionary = new Dictionary<T1, T2>();
			_ReverseDictionary = new Dictionary<T2, T1>();
		}


		public bool ContainsReverseKey(T2 reverseKey)
		{
			return _ReverseDictionary.ContainsKey(reverseKey);
		}


		public bool TryGetReverseValue(T2 reverseKey, out T1 reverseValue)
		{
			return _ReverseDictionary.TryGetValue(reverseKey, out reverseValue);
		}


		public void Add(T1 key, T2 value)
		{
			// Both checks run before either insert: after adding (1,"a"), adding (2,"a") throws on
			// the value check with nothing written, which keeps the mapping one-to-one.
			if (_NormalDictionary.ContainsKey(key))
			{
				throw new ArgumentException("key");
			}
			if (_ReverseDictionary.ContainsKey(value))
			{
				throw new ArgumentException("value");
			}
			_NormalDictionary.Add(key, value);
			_ReverseDictionary.Add(value, key);
		}


		public bool ContainsKey(T1 key)
		{
			return _NormalDictionary.ContainsKey(key);
		}


		public ICollection<T1> Keys
		{
			get
			{
				return _NormalDictionary.Keys;
			}
		}

		public bool Remove(T1 key)
		{
			var result = false;

			if (_NormalDictionary.ContainsKey(key))
			{
				result = true;
				// The old value is read before removal because it is the key needed to drop the
				// matching reverse entry.
				var temp = _NormalDictionary[key];
				_NormalDictionary.Remove(key);
				_ReverseDictionary.Remove(temp);
			}

			return result;
		}


		public bool TryGetValue(T1 key, out T2 value)
		{
			return _NormalDictionary.TryGetValue(key, out value);
		}


		public ICollection<T2> Values
		{
			get
			{
				return _NormalDictionary.Values;
			}
		}


		public T2 this[T1 key]
		{
			get
			{
				return _NormalDictionary[key];
			}

			set
			{
				// There are four cases. If both are new, the pair is inserted. If the value
				// belongs to another key, it is rejected. If the key exists with a new value, the
				// value is replaced. If both exist, it is allowed only when the key already maps
				// to that value, so setting [1]="a" again is a no-op.
				if ((!_NormalDictionary.ContainsKey(key)) && (!_ReverseDictionary.ContainsKey(value)))
				{
					_NormalDictionary[key] = value;
					_ReverseDictionary[value] = key;
				}
				else if ((!_NormalDictionary.ContainsKey(key)) && (_ReverseDictionary.ContainsKey(value)))
				{
					throw new ArgumentException("value");
				}
				else if ((_NormalDictionary.ContainsKey(key)) && (!_ReverseDictionary.ContainsKey(value)))
				{
					var oldValue = _NormalDictionary[key];
					// Dropping the old reverse entry first stops the old value from still pointing
					// at this key.
					_ReverseDictionary.Remove(oldValue);
					_NormalDictionary[key] = value;
					_ReverseDictionary[value] = key;
				}
				else if (!_NormalDictionary[key].Equals(value))
				{
					throw new ArgumentException("value");
				}
			}
		}

		public void Add(KeyValuePair<T1, T2> item)
		{
			Add(item.Key, item.Value);
		}

		public void Clear()
		{
			_NormalDictionary.Clear();
			_ReverseDictionary.Clear();
		}

		public bool Contains(KeyValuePair<T1, T2> item)
		{
			return _NormalDictionary.Contains(item);
		}

		public void CopyTo(KeyValuePair<T1, T2>[] array, int arrayIndex)
		{
			_NormalDictionary.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Removes the pair only when the key maps to exactly that value, from both directions.
		/// </summary>
		public bool Remove(KeyValuePair<T1, T2> item)
		{
			var result = Contains(item);
			if (result)
			{
				Remove(item.Key);
			}

			return result;
		}

		public int Count
		{
			get
			{
				return _NormalDictionary.Count;
			}
		}

		public bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		public IEnumerator<KeyValuePair<T1, T2>> GetEnumerator()
		{
			return _NormalDictionary.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
