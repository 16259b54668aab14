/*
 * Answers the locker controller's entity-table retrievals. Each retrieval turns the request's
 * filters, ordering and paging into a search, calls a locker or link entity client for the
 * request's partition, and blocks until it returns. ToSearchInformation builds that search. One of
 * the Entities overloads then writes the total count back onto the same retrieval information
 * object and returns the page of entities. So the retrieval information is both the request and
 * the carrier of the count.
 */
namespace Elmerio.Connect.Web
{
    using System.Collections.Generic;
    using System.Linq;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.Plus;

    /// <summary>
    /// The entity retrievals the locker controller registers for its entity tables: the entities of
    /// a locker, and the entities of a link's adapter or locker that are (un)connected by the link.
    /// </summary>
    public partial class LockerController
    {
        /// <summary>
        /// Null filter information becomes an empty array, a missing skip starts at the first
        /// entity, and a missing take falls back to DefaultTake; for example Skip null and Take 25
        /// give Skip 0 and Take 25.
        /// </summary>
        private static SearchInformation ToSearchInformation(EntityRetrievalInformation<AdapterEntityValueCollectionKey> information)
        {
            return new SearchInformation
            {
                FilterInformation = (information.FilterInformation ?? Enumerable.Empty<FilterInformation>()).ToArray(),
                OrderingInformation = information.OrderingInformation,
                Skip = information.Skip ?? 0,
                Take = information.Take ?? DefaultTake,
            };
        }

        /// <summary>
        /// LockerSearchResults.Count is not an int, so it is cast to fit TotalCount.
        /// </summary>
        private static IEnumerable<LockerEntityInformation> Entities(EntityRetrievalInformation<AdapterEntityValueCollectionKey> information, LockerSearchResults results)
        {
            // The retrieval delegates are synchronous; the count of the whole filtered set is left
            // on the retrieval information for the table's paging.
            information.TotalCount = (int)results.Count;
            // A null entity list from the client becomes an empty list, so the table always gets
            // something it can enumerate.
            return results.Entities ?? new List<LockerEntityInformation>();
        }

        /// <summary>
        /// Works like the locker overload, for adapter entities whose count is already an int.
        /// </summary>
        private static IEnumerable<EntityInformation> Entities(EntityRetrievalInformation<AdapterEntityValueCollectionKey> information, SearchResults results)
        {
            information.TotalCount = results.Count;
            return results.Entities ?? new List<EntityInformation>();
        }

        private IEnumerable<LockerEntityInformation> LockerEntities(EntityRetrievalInformation<AdapterEntityValueCollectionKey> information)
        {
            // Result blocks the calling thread until the search finishes; a failed search surfaces
            // here as an AggregateException.
            return Entities(information, LockerEntityClient.SearchEntitiesAsync(information.Partition, ToSearchInformation(information)).Result);
        }

        private IEnumerable<LockerEntityInformation> ConnectedLockerEntities(EntityRetrievalInformation<AdapterEntityValueCollectionKey> information)
        {
            // Locker entities of the partition that the link connects; the unconnected retrieval
            // below uses the same search for the rest.
            return Entities(information, LinkEntityClient.GetConnectedLockerEntitiesAsync(information.Partition, ToSearchInformation(information)).Result);
        }

        private IEnumerable<LockerEntityInformation> UnconnectedLockerEntities(EntityRetrievalInformation<AdapterEntityValueCollectionKey> information)
        {
            return Entities(information, LinkEntityClient.GetUnconnectedLockerEntitiesAsync(information.Partition, ToSearchInformation(information)).Result);
        }

        private IEnumerable<EntityInformation> ConnectedAdapterEntities(EntityRetrievalInformation<AdapterEntityValueCollectionKey> information)
        {
            // Adapter-side counterparts of the two locker retrievals above, with the same paging
            // and count handling.
            return Entities(information, LinkEntityClient.GetConnectedAdapterEntitiesAsync(information.Partition, ToSearchInformation(information)).Result);
        }

        private IEnumerable<EntityInformation> UnconnectedAdapterEntities(EntityRetrievalInformation<AdapterEntityValueCollectionKey> information)
        {
            return Entities(information, LinkEntityClient.GetUnconnectedAdapterEntitiesAsync(information.Partition, ToSearchInformation(information)).Result);
        }
    }
}
