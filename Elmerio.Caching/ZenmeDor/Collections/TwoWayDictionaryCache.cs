/*
 * Cache that also answers reverse lookups from a value back to its key, storing values as
 * CacheItems in a thread-safe two-way dictionary.
 */
using System;
using ZenmeDor;
using ZenmeDor.Extension;

namespace ZenmeDor.Collections
{
	public class TwoWayDictionaryCache<T1, T2> : DictionaryCacheBase<T1, T2, IThreadsafeTwoWayDictionary<T1, CacheItem<T2>>>,
	                                             ITwoWayDictionary<T1, T2>
	{
		public TwoWayDictionaryCache( IScheduleCollection scheduler, ITiming scheduleTiming, TimeSpan expirySpan )
			: base( scheduler, scheduleTiming, expirySpan, new ThreadsafeTwoWayDictionaryFactory<T1, CacheItem<T2>, bool>() )
		{
		}

		#region ITwoWayDictionary<T1,T2> Members

		public bool ContainsReverseKey( T2 reverseKey )
		{
			T1 thisKey;
			// Delegates to TryGetReverseValue, so even a containment check refreshes the found
			// entry's touch time.
			return TryGetReverseValue( reverseKey, out thisKey );
		}

		public bool TryGetReverseValue( T2 reverseKey, out T1 reverseValue )
		{
			// Waits up to LockSpan, one second by default; on timeout, ReaderWriterLock throws
			// ApplicationException.
			Lock.AcquireReaderLock( LockSpan );
			try
			{
				// A new wrapper works as the lookup key because CacheItem equality and hashing use
				// only the wrapped value.
				var valueFound = CacheItems.TryGetReverseValue( new CacheItem<T2>( reverseKey ), out reverseValue );
				if ( valueFound )
				{
					// Touches the stored item rather than the temporary wrapper, so the entry's
					// expiry is pushed back.
					CacheItems[reverseValue].Touch();
				}
				return valueFound;
			}
			finally
			{
				Lock.ReleaseReaderLock();
			}
		}

		#endregion
	}
}
