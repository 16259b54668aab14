/*
 * Wraps a cached value with the UTC time it was last read or touched, so a cache can tell whether
 * the value has sat unused longer than a given span. Equality and hashing use only the wrapped
 * value and ignore the touch time, so a freshly made wrapper can find a stored one.
 */
using System;

namespace ZenmeDor.Collections
{
	public class CacheItem<TItem> : IEquatable<CacheItem<TItem>>
	{
		public CacheItem( TItem cachedItem )
		{
			_CachedItem = cachedItem;
			_LastTouchedTime = DateTime.UtcNow;
		}

		private readonly TItem _CachedItem;
		private DateTime _LastTouchedTime;

		/// <summary>
		/// Reading the value counts as use and refreshes the touch time.
		/// </summary>
		public TItem CachedItem
		{
			get
			{
				TItem threadsafeResult;
				lock ( this )
				{
					Touch();
					threadsafeResult = _CachedItem;
				}
				return threadsafeResult;
			}
		}

		public bool Equals( CacheItem<TItem> other )
		{
			return other != null && _CachedItem.Equals( other._CachedItem );
		}

		public bool Expired( TimeSpan expirySpan )
		{
			bool threadsafeResult;

			lock ( this )
			{
				// True only when more than expirySpan has passed since the last touch; e.g.
				// touched at 10:00 with a five-minute span, it reports expired after 10:05.
				threadsafeResult = _LastTouchedTime.Add( expirySpan ) < DateTime.UtcNow;
			}
			return threadsafeResult;
		}

		public void Touch()
		{
			lock ( this )
			{
				_LastTouchedTime = DateTime.UtcNow;
			}
		}

		public override bool Equals( object obj )
		{
			return Equals( obj as CacheItem<TItem> );
		}

		public override int GetHashCode()
		{
			return _CachedItem.GetHashCode();
		}
	}
}
