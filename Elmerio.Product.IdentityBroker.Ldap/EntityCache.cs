/*
 * Stores cached adapter entities under distinguished names in a thread-safe dictionary wrapped
 * around a scheduled expiring dictionary cache, and answers every dictionary and collection call
 * by forwarding it unchanged to that one wrapped instance. Its five notification handlers share
 * one pattern. Each enumerates this cache through its own enumerator, collects the matching keys
 * into an array, and then removes them through this class's Remove, so eviction and ordinary calls
 * reach the same store. Two handlers match entries on entity id, and three match the cached item's
 * partition id against the event's adapter id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using ZenmeDor.Extension;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Entity cache keyed by distinguished name whose entries expire after a time span and are
    /// evicted when adapter delete or clear events arrive.
    /// </summary>
    public class EntityCache : 
        IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>>,
        INotificationSink<IAdapterDeleteEntitiesCompletedEvent>,
        INotificationSink<IAdapterDeleteEntityCompletedEvent>,
        INotificationSink<IAdapterDeleteAllEntitiesCompletedEvent>,
        INotificationSink<IClearContextCompletedEvent>,
        INotificationSink<IAdapterEntitiesDeletedOnReflectionCompletedEvent>
    {
        /// <summary>
        /// The only state the class holds. Every member below reads or writes through it, so the
        /// wrapper's thread-safety and expiry rules apply to all of them alike.
        /// </summary>
        private readonly IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> _EntityCache;

        /// <summary>
        /// The scheduler, timing and expiry span go straight to the inner DictionaryCache. The
        /// ThreadsafeDictionary is built around that cache, so every access passes through the
        /// thread-safe layer before it reaches the expiring store.
        /// </summary>
        public EntityCache(IScheduleCollection scheduler, ITiming scheduleTiming, TimeSpan expirySpan)
        {
            // Expiry is driven by the supplied scheduler and timing; this class only delegates
            // storage and thread-safety to the wrapped dictionary.
            _EntityCache = new ThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>>(
                                    new DictionaryCache<DistinguishedName, CacheItem<IAdapterEntity>>(
                                            scheduler,
                                            scheduleTiming,
                                            expirySpan
                                        )
                                    );
        }

        #region From IThreadsafeCollection

		/// <summary>
		/// Returns a snapshot array so callers can iterate without holding the dictionary.
		/// </summary>
		public KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>>[] GetArray()
		{
			return _EntityCache.GetArray();
		}
#endregion

		#region From IThreadsafeDictionary

		/// <summary>
		/// Returns a snapshot of the keys from the wrapper, like GetArray, so callers can walk it
		/// while the cache changes.
		/// </summary>
		public DistinguishedName[] GetKeysArray()
		{
			return _EntityCache.GetKeysArray();
		}

		/// <summary>
		/// Returns a snapshot of the values from the wrapper, in the same way as GetKeysArray.
		/// </summary>
		public CacheItem<IAdapterEntity>[] GetValuesArray()
		{
			return _EntityCache.GetValuesArray();
		}

		#endregion

		#region From IDictionary
		#region System.Collections.Generic.IDictionary<ZenmeDor.IO.DistinguishedName, ZenmeDor.Collections.CacheItem<Elmerio.Product.IdentityBroker.IAdapterEntity>>

		/// <summary>
		/// The IDictionary members below forward to the wrapped dictionary through explicit casts,
		/// so its own behaviour applies unchanged.
		/// </summary>
		public System.Collections.Generic.ICollection<DistinguishedName> Keys
		{
		get
		{
                return ((System.Collections.Generic.IDictionary<DistinguishedName, CacheItem<IAdapterEntity>>)_EntityCache).Keys;
		}
		}
		public System.Collections.Generic.ICollection<CacheItem<IAdapterEntity>> Values
		{
		get
		{
                return ((System.Collections.Generic.IDictionary<DistinguishedName, CacheItem<IAdapterEntity>>)_EntityCache).Values;
		}
		}

		/// <summary>
		/// What a duplicate key does here is decided by the wrapped dictionary's Add.
		/// </summary>
		public void Add(DistinguishedName key, CacheItem<IAdapterEntity> value)
		{
                ((System.Collections.Generic.IDictionary<DistinguishedName, CacheItem<IAdapterEntity>>)_EntityCache).Add(key, value);
		}

        public bool ContainsKey(DistinguishedName key)
		{
                return ((System.Collections.Generic.IDictionary<DistinguishedName, CacheItem<IAdapterEntity>>)_EntityCache).ContainsKey(key);
		}

		public bool Remove(DistinguishedName key)
		{
                return ((System.Collections.Generic.IDictionary<DistinguishedName, CacheItem<IAdapterEntity>>)_EntityCache).Remove(key);
		}

		public bool TryGetValue(DistinguishedName key, out CacheItem<IAdapterEntity> value)
		{
                return ((System.Collections.Generic.IDictionary<DistinguishedName, CacheItem<IAdapterEntity>>)_EntityCache).TryGetValue(key, out value);
		}
		/// <summary>
		/// Both the missing-key read and the insert-or-replace write follow the wrapped
		/// dictionary's indexer.
		/// </summary>
		public CacheItem<IAdapterEntity> this[DistinguishedName key]
		{
		get
		{
                return ((System.Collections.Generic.IDictionary<DistinguishedName, CacheItem<IAdapterEntity>>)_EntityCache)[key];
		}
		set
		{
                ((System.Collections.Generic.IDictionary<DistinguishedName, CacheItem<IAdapterEntity>>)_EntityCache)[key] = value;
		}
		}
		#endregion
		#region System.Collections.Generic.ICollection<System.Collections.Generic.KeyValuePair<ZenmeDor.IO.DistinguishedName, ZenmeDor.Collections.CacheItem<Elmerio.Product.IdentityBroker.IAdapterEntity>>>

		public void Add(KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>> item)
		{
                ((System.Collections.Generic.ICollection<KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>>>)_EntityCache).Add(item);
		}

		/// <summary>
		/// Empties the whole cache across all partitions, whereas the notification handlers remove
		/// only matching entries.
		/// </summary>
		public void Clear()
		{
                ((System.Collections.Generic.ICollection<KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>>>)_EntityCache).Clear();
		}

        /// <summary>
        /// Matches on the whole pair, key and cached item, using the wrapped collection's
        /// comparison.
        /// </summary>
        public bool Contains(KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>> item)
		{
                return ((System.Collections.Generic.ICollection<KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>>>)_EntityCache).Contains(item);
		}

		public void CopyTo(KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>>[] array, int arrayIndex)
		{
                ((System.Collections.Generic.ICollection<KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>>>)_EntityCache).CopyTo(array, arrayIndex);
        }
        public int Count
		{
		get
		{
			    return ((System.Collections.Generic.ICollection<KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>>>)_EntityCache).Count;
			}
		}
		public bool IsReadOnly
		{
		get
		{
			    return ((System.Collections.Generic.ICollection<KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>>>)_EntityCache).IsReadOnly;
		}
		}
            /// <summary>
            /// Removes an entry only when both the key and the value match the wrapped collection's
            /// comparison, unlike Remove by key above.
            /// </summary>
            public bool Remove(KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>> item)
		{
                return ((System.Collections.Generic.ICollection<KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>>>)_EntityCache).Remove(item);
		}

		#endregion
		#region System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<ZenmeDor.IO.DistinguishedName, ZenmeDor.Collections.CacheItem<Elmerio.Product.IdentityBroker.IAdapterEntity>>>

		/// <summary>
		/// The Notify queries enumerate the cache through this method, written there as "from
		/// keyval in this".
		/// </summary>
		public System.Collections.Generic.IEnumerator<KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>>> GetEnumerator()
		{
                return ((System.Collections.Generic.IEnumerable<KeyValuePair<DistinguishedName, CacheItem<IAdapterEntity>>>)_EntityCache).GetEnumerator();
		}
		#endregion
		#region System.Collections.IEnumerable

		/// <summary>
		/// The non-generic enumerator is taken from the wrapped instance directly, not through the
		/// generic method above.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((System.Collections.IEnumerable)_EntityCache).GetEnumerator();
		}
		#endregion
		#endregion
		#region From INotificationSink

		/// <summary>
		/// Checks each entry's entity id against the event's list. For example, with A and C
		/// holding entity 1, B holding entity 2 and EntityIds {1}, the names A and C are removed.
		/// </summary>
		public void Notify(IAdapterDeleteEntitiesCompletedEvent message)
		{
		    // Keys are materialised with ToArray before removing, so the cache is never modified
		    // while the query is enumerating it.
		    var toRemove = (from keyval in this
		        where message.EntityIds.Contains(keyval.Value.CachedItem.EntityId)
		        select keyval.Key).ToArray();
		        
		    // Remove here is the overload that takes a distinguished name, and its boolean result
		    // is discarded.
		    Visitor.Visit(toRemove, (dn) => Remove(dn));
		}

		/// <summary>
		/// For example, with A and C holding entity 7 and an event for entity 7, both A and C are
		/// collected and B stays.
		/// </summary>
		public void Notify(IAdapterDeleteEntityCompletedEvent message)
		{
		    // Every cached name mapped to the deleted entity is removed, since several
		    // distinguished names can hold the same entity.
		    var toRemove = (from keyval in this
		                     where keyval.Value.CachedItem.EntityId == message.EntityId
		                     select keyval.Key).ToArray();
		                     
		    Visitor.Visit(toRemove, (dn) => Remove(dn));
		}

		/// <summary>
		/// For example, with A and B in partition P and C in partition Q, an event for adapter P
		/// collects A and B.
		/// </summary>
		public void Notify(IAdapterDeleteAllEntitiesCompletedEvent message)
		{
			    // Removes every entry whose partition matches the adapter, covering all entities
			    // of that adapter.
			    var toRemove = (from keyval in this
		        where keyval.Value.CachedItem.PartitionId == message.AdapterId
		        select keyval.Key).ToArray();
		        
		    Visitor.Visit(toRemove, (dn) => Remove(dn));
		}

		public void Notify(IClearContextCompletedEvent message)
		{
			    // Clearing a context evicts the adapter's whole partition, the same as deleting
			    // all entities.
			    var toRemove = (from keyval in this
		        where keyval.Value.CachedItem.PartitionId == message.AdapterId
		        select keyval.Key).ToArray();
		        
		    // This uses the same collect-then-remove step as the delete handlers, with the adapter
		    // id as the only filter.
		    Visitor.Visit(toRemove, (dn) => Remove(dn));
		}
		
		public void Notify(IAdapterEntitiesDeletedOnReflectionCompletedEvent message)
		{
			// Entities removed by reflection are not listed individually, so the whole adapter
			// partition is evicted.
			var toRemove = (from keyval in this
		        where keyval.Value.CachedItem.PartitionId == message.AdapterId
		        select keyval.Key).ToArray();
		        
		    // Matching names are removed one by one through Remove, so the behaviour is the same
		    // as the other partition handlers.
		    Visitor.Visit(toRemove, (dn) => Remove(dn));
		}

		#endregion
    }
}
