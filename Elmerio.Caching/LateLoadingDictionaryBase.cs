using System;
using System.Collections;
using System.Collections.Generic;

namespace ZenmeDor.Collections
{
	/// <summary>
	/// Dictionary over an inner dictionary that asks the subclass for a missing entry when it is
	/// read, and keeps what the subclass returns.
	/// </summary>
	/// <typeparam name="TKey">The type of the keys.</typeparam>
	/// <typeparam name="TValue">The type of the values.</typeparam>
	/// <typeparam name="TDictionary">The type of the inner dictionary.</typeparam>
	public abstract class LateLoadingDictionaryBase<TKey, TValue, TDictionary>
		: IDictionary<TKey, TValue>
		where TDictionary : IDictionary<TKey, TValue>
	{
		protected LateLoadingDictionaryBase( TDictionary dictionary )
		{
			if ( dictionary == null )
			{
				throw new ArgumentNullException( "dictionary" );
			}
			_Dictionary = dictionary;
		}

		private readonly TDictionary _Dictionary;

		/// <summary>
		/// Gets the inner dictionary that holds the loaded entries.
		/// </summary>
		protected TDictionary Dictionary
		{
			get { return _Dictionary; }
		}

		/// <summary>
		/// Loads the value of a key that is not in the dictionary yet.
		/// </summary>
		/// <param name="key">The missing key.</param>
		/// <param name="value">The loaded value.</param>
		/// <returns><c>true</c> when a value was found for the key.</returns>
		protected abstract bool LoadItem( TKey key, out TValue value );

		private void LateLoadItem( TKey key )
		{
			if ( _Dictionary.ContainsKey( key ) )
			{
				return;
			}

			TValue value;

			if ( LoadItem( key, out value ) )
			{
				_Dictionary[key] = value;
			}
		}

		#region IDictionary<TKey,TValue> Members

		public void Add( TKey key, TValue value )
		{
			_Dictionary.Add( key, value );
		}

		/// <summary>
		/// Checks only what is already loaded; does not trigger a load.
		/// </summary>
		public bool ContainsKey( TKey key )
		{
			return _Dictionary.ContainsKey( key );
		}

		public ICollection<TKey> Keys
		{
			get { return _Dictionary.Keys; }
		}

		public bool Remove( TKey key )
		{
			return _Dictionary.Remove( key );
		}

		public bool TryGetValue( TKey key, out TValue value )
		{
			LateLoadItem( key );
			return _Dictionary.TryGetValue( key, out value );
		}

		public ICollection<TValue> Values
		{
			get { return _Dictionary.Values; }
		}

		/// <summary>
		/// Reading a missing key loads it first; a key the loader cannot find throws
		/// <see cref="KeyNotFoundException"/>.
		/// </summary>
		public TValue this[ TKey key ]
		{
			get
			{
				LateLoadItem( key );
				return _Dictionary[key];
			}
			set { _Dictionary[key] = value; }
		}

		#endregion

		#region ICollection<KeyValuePair<TKey,TValue>> Members

		public void Add( KeyValuePair<TKey, TValue> item )
		{
			_Dictionary.Add( item );
		}

		public void Clear()
		{
			_Dictionary.Clear();
		}

		public bool Contains( KeyValuePair<TKey, TValue> item )
		{
			LateLoadItem( item.Key );
			return _Dictionary.Contains( item );
		}

		public void CopyTo( KeyValuePair<TKey, TValue>[] array, int arrayIndex )
		{
			_Dictionary.CopyTo( array, arrayIndex );
		}

		public int Count
		{
			get { return _Dictionary.Count; }
		}

		public bool IsReadOnly
		{
			get { return _Dictionary.IsReadOnly; }
		}

		public bool Remove( KeyValuePair<TKey, TValue> item )
		{
			return _Dictionary.Remove( item );
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			return _Dictionary.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
