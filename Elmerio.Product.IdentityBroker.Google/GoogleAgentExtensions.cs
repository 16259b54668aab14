namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The pooling and sequence helpers the Google agent's jobs call.
    /// </summary>
    public static class GoogleAgentExtensions
    {
        /// <summary>
        /// An item of the bag, left in it; a new item is made and added only when the bag is empty.
        /// Every item made stays in the bag, so DisposeAll reaches it.
        /// </summary>
        public static T GetOrAdd<T>(this ConcurrentBag<T> items, Func<T> createItem)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            if (createItem == null)
            {
                throw new ArgumentNullException(nameof(createItem));
            }

            return items.TryPeek(out T item) ? item : items.AddAndGet(createItem);
        }

        /// <summary>
        /// Makes a new item, adds it to the bag and returns it.
        /// </summary>
        public static T AddAndGet<T>(this ConcurrentBag<T> items, Func<T> createItem)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            if (createItem == null)
            {
                throw new ArgumentNullException(nameof(createItem));
            }

            T item = createItem();
            items.Add(item);
            return item;
        }

        /// <summary>
        /// Takes every item out of the bag and disposes it.
        /// </summary>
        public static void DisposeAll<T>(this ConcurrentBag<T> items)
            where T : IDisposable
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            while (items.TryTake(out T item))
            {
                if (item != null)
                {
                    item.Dispose();
                }
            }
        }

        /// <summary>
        /// The path of an org unit without its leading slash, as the org unit calls take it.
        /// </summary>
        public static string OrgUnitPathWithoutLeadingSlash(this Google.Apis.Admin.Directory.directory_v1.Data.OrgUnit orgUnit)
        {
            if (orgUnit == null)
            {
                throw new ArgumentNullException(nameof(orgUnit));
            }

            return (orgUnit.OrgUnitPath ?? string.Empty).TrimStart('/');
        }

        /// <summary>
        /// Patches a field whose value type the caller does not name: the value is handed over as
        /// it is held and converted where it is assigned.
        /// </summary>
        public static bool CheckPatchValue(this IEntitySchema schema, IEntity originalEntity, IConnectorEntity changedEntity, ZenmeDor.GroupedNameValueCollectionKey fieldName, Action<dynamic> setValue, Action removeValue)
        {
            if (setValue == null)
            {
                throw new ArgumentNullException(nameof(setValue));
            }

            return schema.CheckPatchValue<ZenmeDor.IValue>(originalEntity, changedEntity, fieldName, value => setValue(value), removeValue);
        }

        /// <summary>
        /// The items of every page, page after page.
        /// </summary>
        public static IEnumerable<T> SelectMany<T>(this IEnumerable<IEnumerable<T>> pages)
        {
            if (pages == null)
            {
                throw new ArgumentNullException(nameof(pages));
            }

            return pages.SelectMany(page => page);
        }
    }
}
