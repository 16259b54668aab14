/*
 * Implements the dictionary and collection members of a cache that keeps each value wrapped in a
 * CacheItem inside CacheItems, with every guarded access waiting at most LockSpan for one shared
 * reader/writer lock. Lookups take the reader lock, while adds, sets, removes, Clear and the
 * expiry sweep take the writer lock, always releasing it in finally. Pair-based members such as
 * Add and Contains go through Add and TryGetValue, so they lock through those calls and not on
 * their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeDor.Collections
{
	/// <summary>
	/// The dictionary members of the cache: values are stored wrapped in <see cref="CacheItem{TItem}"/>,
	/// reads take the reader lock and writes the writer lock, and expired items are dropped by the
	/// cleanup job.
	/// </summary>
	public abstract partial class DictionaryCacheBase<TKey, TValue, TDictionary>
	{
		#region IDictionary<TKey,TValue> Members

		public void Add( TKey key, TValue value )
		{
			Lock.AcquireWriterLock( LockSpan );
			try
			{
				CacheItems.Add( key, new CacheItem<TValue>( value ) );
			}
			finally
			{
				Lock.ReleaseWriterLock();
			}
		}

		public bool ContainsKey( TKey key )
		{
			Lock.AcquireReaderLock( LockSpan );
			try
			{
				return CacheItems.ContainsKey( key );
			}
			finally
			{
				Lock.ReleaseReaderLock();
			}
		}

		public ICollection<TKey> Keys
		{
			get { return GetKeysArray(); }
		}

		public bool Remove( TKey key )
		{
			Lock.AcquireWriterLock( LockSpan );
			try
			{
				return CacheItems.Remove( key );
			}
			finally
			{
				Lock.ReleaseWriterLock();
			}
		}

		/// <summary>
		/// A value found is touched, so reading it pushes back its expiry.
		/// </summary>
		public bool TryGetValue( TKey key, out TValue value )
		{
			Lock.AcquireReaderLock( LockSpan );
			try
			{
				CacheItem<TValue> cacheItem;
				if ( CacheItems.TryGetValue( key, out cacheItem ) )
				{
					value = cacheItem.CachedItem;
					return true;
				}
				value = default( TValue );
				return false;
			}
			finally
			{
				Lock.ReleaseReaderLock();
			}
		}

		public ICollection<TValue> Values
		{
			get { return new DictionaryCacheValuesCollection<TValue>( CacheItems.GetValuesArray() ); }
		}

		public TValue this[ TKey key ]
		{
			get
			{
				Lock.AcquireReaderLock( LockSpan );
				try
				{
					return CacheItems[key].CachedItem;
				}
				finally
				{
					Lock.ReleaseReaderLock();
				}
			}
			set
			{
				Lock.AcquireWriterLock( LockSpan );
				try
				{
					// Stores a new wrapper even when the key already exists, replacing the old
					// CacheItem rather than updating it.
					CacheItems[key] = new CacheItem<TValue>( value );
				}
				finally
				{
					Lock.ReleaseWriterLock();
				}
			}
		}

		#endregion

		#region ICollection<KeyValuePair<TKey,TValue>> Members

		public void Add( KeyValuePair<TKey, TValue> item )
		{
			Add( item.Key, item.Value );
		}

		public void Clear()
		{
			Lock.AcquireWriterLock( LockSpan );
			try
			{
				CacheItems.Clear();
			}
			finally
			{
				Lock.ReleaseWriterLock();
			}
		}

		public bool Contains( KeyValuePair<TKey, TValue> item )
		{
			TValue value;
			// TryGetValue takes its own reader lock. Both key and value must match under the
			// default comparer: with key k holding 5, (k, 5) gives true and (k, 6) gives false.
			return TryGetValue( item.Key, out value ) && EqualityComparer<TValue>.Default.Equals( value, item.Value );
		}

		public void CopyTo( KeyValuePair<TKey, TValue>[] array, int arrayIndex )
		{
			// Copies from the GetArray snapshot, so the pairs all come from one moment under the
			// reader lock.
			GetArray().CopyTo( array, arrayIndex );
		}

		public int Count
		{
			get { return CacheItems.Count; }
		}

		public bool Remove( KeyValuePair<TKey, TValue> item )
		{
			Lock.AcquireWriterLock( LockSpan );
			try
			{
				CacheItem<TValue> cacheItem;
				// All three steps run under one writer lock, so the value cannot change between
				// the comparison and the removal. Short-circuiting leaves the entry in place when
				// the key is absent or the value differs.
				return CacheItems.TryGetValue( item.Key, out cacheItem )
				       && EqualityComparer<TValue>.Default.Equals( cacheItem.CachedItem, item.Value )
				       && CacheItems.Remove( item.Key );
			}
			finally
			{
				Lock.ReleaseWriterLock();
			}
		}

		#endregion

		#region IThreadsafeDictionary<TKey,TValue> Members

		public KeyValuePair<TKey, TValue>[] GetArray()
		{
			Lock.AcquireReaderLock( LockSpan );
			try
			{
				// ToArray runs before the lock is released, so the projection is not deferred
				// until after finally.
				return CacheItems.GetArray()
					.Select( cacheItem => new KeyValuePair<TKey, TValue>( cacheItem.Key, cacheItem.Value.CachedItem ) )
					.ToArray();
			}
			finally
			{
				Lock.ReleaseReaderLock();
			}
		}

		#endregion

		/// <summary>
		/// Removes every item not used within the expiry span, unless the cache events veto its removal.
		/// </summary>
		protected void ClearExpiredValues()
		{
			Lock.AcquireWriterLock( LockSpan );
			try
			{
				// Walks an array from CacheItems.GetArray rather than CacheItems itself, so the
				// Remove calls below do not alter the sequence being iterated.
				foreach ( var cacheItem in CacheItems.GetArray() )
				{
					// AllowItemRemoval is asked only about expired items. An expired item it
					// vetoes stays and is checked again on the next run.
					if ( cacheItem.Value.Expired( _ExpirySpan ) && _CacheEvents.AllowItemRemoval( cacheItem.Value.CachedItem ) )
					{
						CacheItems.Remove( cacheItem.Key );
					}
				}
			}
			finally
			{
				Lock.ReleaseWriterLock();
			}
		}
	}
}
