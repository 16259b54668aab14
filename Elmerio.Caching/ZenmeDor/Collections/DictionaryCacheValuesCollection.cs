/*
 * Read-only view over a collection of cache items that presents their unwrapped values. Every
 * mutator throws NotSupportedException. Count comes straight from the inner collection. Reads go
 * through CachedItem, so they also refresh each item's touch time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace ZenmeDor.Collections
{
	public class DictionaryCacheValuesCollection<TValue>
		: ICollection<TValue>
	{
		public DictionaryCacheValuesCollection( ICollection<CacheItem<TValue>> innerCollection )
		{
			if ( innerCollection == null )
			{
				throw new ArgumentNullException( "innerCollection" );
			}
			_InnerCollection = innerCollection;
		}

		private readonly ICollection<CacheItem<TValue>> _InnerCollection;

		public void Add( TValue item )
		{
			throw new NotSupportedException();
		}

		public void Clear()
		{
			throw new NotSupportedException();
		}

		public bool Contains( TValue item )
		{
			// Linear scan that compares items by the stored value's Equals.
			return _InnerCollection.Any( cacheItem => cacheItem.CachedItem.Equals( item ) );
		}

		public void CopyTo( TValue[] array, int arrayIndex )
		{
			// Copies items in the inner collection's enumeration order, starting at arrayIndex;
			// e.g. three items with arrayIndex 2 fill slots 2, 3 and 4.
			var innerArrayIndex = arrayIndex;
			foreach ( var cacheItem in _InnerCollection )
			{
				array[innerArrayIndex] = cacheItem.CachedItem;
				innerArrayIndex ++;
			}
		}

		public int Count
		{
			get { return _InnerCollection.Count; }
		}

		public bool IsReadOnly
		{
			get { return true; }
		}

		public bool Remove( TValue item )
		{
			throw new NotSupportedException();
		}

		public IEnumerator<TValue> GetEnumerator()
		{
			return _InnerCollection.Select( cacheItem => cacheItem.CachedItem ).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
