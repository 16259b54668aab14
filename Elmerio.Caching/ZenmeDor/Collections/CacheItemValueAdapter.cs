/*
 * Unwraps a cache item to its value, which also refreshes its touch time.
 */
using ZenmeDor;

namespace ZenmeDor.Collections
{
	public class CacheItemValueAdapter<TValue> : IValueAdapter<TValue, CacheItem<TValue>>
	{
		public TValue Transform( CacheItem<TValue> sourceValue )
		{
			return sourceValue.CachedItem;
		}
	}
}
