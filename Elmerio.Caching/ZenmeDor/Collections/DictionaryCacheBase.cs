/*
 * Base for caches that expose plain values but store each one wrapped in a CacheItem inside a
 * dictionary built by a supplied factory. The constructor checks its arguments, builds the
 * dictionary and registers a scheduled job; each time the job runs it calls the owner's
 * ClearExpiredValues. The reader-writer lock, its timeout and the dictionary are exposed to
 * subclasses, so their operations share one lock. Dispose only takes the job off the scheduler.
 * Enumeration and the value arrays unwrap every CacheItem, which refreshes its touch time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using ZenmeDor;
using ZenmeDor.Extension;

namespace ZenmeDor.Collections
{
	public abstract partial class DictionaryCacheBase<TKey, TValue, TDictionary>
		: IThreadsafeDictionary<TKey, TValue>
		where TDictionary : IThreadsafeDictionary<TKey, CacheItem<TValue>>
	{
		protected DictionaryCacheBase( IScheduleCollection scheduler, ITiming scheduleTiming, TimeSpan expirySpan,
		                               IPlugInFactory<TDictionary, bool> dictionaryFactory )
			: this( scheduler, scheduleTiming, expirySpan, new EmptyCacheEvent<TValue>(), dictionaryFactory )
		{
		}

		protected DictionaryCacheBase(IScheduleCollection scheduler, ITiming scheduleTiming, TimeSpan expirySpan, ICacheEventHandler<TValue> cacheEvents, IPlugInFactory<TDictionary, bool> dictionaryFactory)
		{
			if ( scheduler == null )
			{
				throw new ArgumentNullException( "scheduler" );
			}

			if ( scheduleTiming == null )
			{
				throw new ArgumentNullException( "scheduleTiming" );
			}

			// A zero span is accepted; only negative spans are rejected.
			if ( expirySpan < TimeSpan.Zero )
			{
				throw new ArgumentOutOfRangeException( "expirySpan" );
			}

			if ( cacheEvents == null )
			{
				throw new ArgumentNullException( "cacheEvents" );
			}

			if ( dictionaryFactory == null )
			{
				throw new ArgumentNullException( "dictionaryFactory" );
			}

			_Lock = new ReaderWriterLock();
			_CacheEvents = cacheEvents;
			_ExpirySpan = expirySpan;
			_LockSpan = DefaultLockTimeSpan;
			_CacheItems = dictionaryFactory.CreateComponent( false );

			// The job holds a reference to this cache; Dispose is the only place here that removes
			// it from the scheduler.
			_ScheduledJob = new Schedule( new CleanDictionaryCacheJob( this ), scheduleTiming );
			_Scheduler = scheduler;
			_Scheduler.Add( _ScheduledJob );
		}

		/// <summary>
		/// Timeout used when subclasses acquire Lock: one second.
		/// </summary>
		private static readonly TimeSpan DefaultLockTimeSpan = new TimeSpan( 0, 0, 1 );

		private readonly ICacheEventHandler<TValue> _CacheEvents;
		private readonly TDictionary _CacheItems;
		private readonly TimeSpan _ExpirySpan;
		private readonly ReaderWriterLock _Lock;
		private readonly TimeSpan _LockSpan;
		private readonly ISchedule _ScheduledJob;
		private readonly IScheduleCollection _Scheduler;

		protected TDictionary CacheItems
		{
			get { return _CacheItems; }
		}

		protected ReaderWriterLock Lock
		{
			get { return _Lock; }
		}

		protected TimeSpan LockSpan
		{
			get { return _LockSpan; }
		}

		public void Dispose()
		{
			_Scheduler.Remove( _ScheduledJob );
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator()
		{
			// Values are read through CachedItem, so enumerating the cache refreshes every entry's
			// touch time and delays its expiry.
			return
				_CacheItems.Select(
					cacheItem => new KeyValuePair<TKey, TValue>( cacheItem.Key, cacheItem.Value.CachedItem ) ).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		public TKey[] GetKeysArray()
		{
			return _CacheItems.GetKeysArray();
		}

		public TValue[] GetValuesArray()
		{
			// As with enumeration, reading all values this way touches every entry.
			return _CacheItems.GetValuesArray().Select( cachedItem => cachedItem.CachedItem ).ToArray();
		}

		/// <summary>
		/// Scheduled job that runs expiry cleanup on its owning cache each time the schedule fires.
		/// </summary>
		private class CleanDictionaryCacheJob
			: JobBase
		{
			public CleanDictionaryCacheJob( DictionaryCacheBase<TKey, TValue, TDictionary> owner )
			{
				if ( owner == null )
				{
					throw new ArgumentNullException( "owner" );
				}
				_Owner = owner;
			}

			private readonly DictionaryCacheBase<TKey, TValue, TDictionary> _Owner;

			protected override void RunBase()
			{
				_Owner.ClearExpiredValues();
			}
		}
	}
}
