/*
 * Cache keyed by TKey whose entries live in a thread-safe dictionary from
 * ThreadsafeDictionaryFactory, each value wrapped in a CacheItem.
 */
using ZenmeDor;
using ZenmeDor.Extension;
using System;

namespace ZenmeDor.Collections
{
	public class DictionaryCache<TKey, TValue>
		: DictionaryCacheBase<TKey, TValue, IThreadsafeDictionary<TKey, CacheItem<TValue>>>
	{
		public DictionaryCache( IScheduleCollection scheduler, ITiming scheduleTiming, TimeSpan expirySpan, ICacheEventHandler<TValue> events )
			: base( scheduler, scheduleTiming, expirySpan, events, new ThreadsafeDictionaryFactory<TKey, CacheItem<TValue>, bool>() )
		{
		}

		/// <summary>
		/// Without an event handler, the base supplies one that allows every removal.
		/// </summary>
		public DictionaryCache( IScheduleCollection scheduler, ITiming scheduleTiming, TimeSpan expirySpan )
			: base( scheduler, scheduleTiming, expirySpan, new ThreadsafeDictionaryFactory<TKey, CacheItem<TValue>, bool>() )
		{
		}
	}
}
