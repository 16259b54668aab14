/*
 * Late-loading dictionary whose backing store is a plain IDictionary, with loading handled by
 * LateLoadingDictionaryBase.
 */
using System.Collections.Generic;

namespace ZenmeDor.Collections
{
	public abstract class LateLoadingDictionary<TKey, TValue>
		: LateLoadingDictionaryBase<TKey, TValue, IDictionary<TKey, TValue>>
	{
		protected LateLoadingDictionary( IDictionary<TKey, TValue> dictionary )
			: base( dictionary )
		{
		}
	}
}
