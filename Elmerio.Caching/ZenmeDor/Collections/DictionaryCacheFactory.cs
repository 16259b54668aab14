/*
 * Builds DictionaryCache instances that share one scheduler and one expiry span. Each cache gets a
 * new schedule timing from the timing factory. The event handler passed at creation becomes that
 * cache's event handler.
 */
using System;
using ZenmeDor;
using ZenmeDor.Extension;

namespace ZenmeDor.Collections
{
	public class DictionaryCacheFactory<TKey, TValue>
		: IDictionaryFactory<IThreadsafeDictionary<TKey, TValue>, TKey, TValue, ICacheEventHandler<TValue>>
	{
		/// <summary>
		/// expirySpan is not checked here; a negative value surfaces as ArgumentOutOfRangeException
		/// when CreateComponent builds a cache.
		/// </summary>
		public DictionaryCacheFactory( IScheduleCollection scheduler, ITimingConcreteFactory timingFactory, TimeSpan expirySpan )
		{
			if ( scheduler == null )
			{
				throw new ArgumentNullException( "scheduler" );
			}

			if ( timingFactory == null )
			{
				throw new ArgumentNullException( "timingFactory" );
			}

			_Scheduler = scheduler;
			_TimingFactory = timingFactory;
			_ExpirySpan = expirySpan;
		}

		private readonly TimeSpan _ExpirySpan;
		private readonly IScheduleCollection _Scheduler;
		private readonly ITimingConcreteFactory _TimingFactory;

		public IThreadsafeDictionary<TKey, TValue> CreateComponent( ICacheEventHandler<TValue> factoryInformation )
		{
			if ( factoryInformation == null )
			{
				throw new ArgumentNullException( "factoryInformation" );
			}
			// The timing factory is cast to IPlugInFactory<ITiming, bool> to make a new timing per
			// cache. A factory without that interface throws InvalidCastException here.
			return new DictionaryCache<TKey, TValue>( _Scheduler, ( (IPlugInFactory<ITiming, bool>)_TimingFactory ).CreateComponent( false ),
			                                          _ExpirySpan, factoryInformation );
		}
	}
}
