/*
 * Narrows and sorts a sequence of change records for a table view. FilterSyncChangeData stacks
 * optional range, identity and changed-field conditions onto the input, and OrderSyncChangeData
 * then sorts by a single column through the shared KeySelectors map. Both return lazy LINQ
 * sequences, so no record is read until the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using ZenmeDor.Web;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    using Elmerio.Connect.Web.Controllers;

    /// <summary>
    /// Defines the <see cref="LinkController" />
    /// </summary>
    public partial class LinkController : PlusControllerBase
    {
        /// <summary>
        /// Defines the KeySelectors
        /// </summary>
        private static readonly IDictionary<int, Func<ChangeInformation, object>> KeySelectors =
            new Dictionary<int, Func<ChangeInformation, object>>
            {
                {0, info => info.ChangeNumber},
                {2, info => info.EntityId},
                {3, info => info.ChangeTime},
                {4, info => info.Delayed}
            };

        /// <summary>
        /// The FilterSyncChangeData
        /// </summary>
        /// <param name="allChanges">The allChanges<see cref="IEnumerable{ChangeInformation}"/></param>
        /// <param name="changeNumberMinFilter">The changeNumberMinFilter<see cref="long?"/></param>
        /// <param name="changeNumberMaxFilter">The changeNumberMaxFilter<see cref="long?"/></param>
        /// <param name="entityIdFilter">The entityIdFilter<see cref="Guid?"/></param>
        /// <param name="changeTimeMinFilter">The changeTimeMinFilter<see cref="DateTime?"/></param>
        /// <param name="changeTimeMaxFilter">The changeTimeMaxFilter<see cref="DateTime?"/></param>
        /// <param name="delayedMinFilter">The delayedMinFilter<see cref="int?"/></param>
        /// <param name="delayedMaxFilter">The delayedMaxFilter<see cref="int?"/></param>
        /// <param name="changedFieldsFilter">The changedFieldsFilter<see cref="string"/></param>
        /// <param name="changedFieldsIncludeAllFilter">The changedFieldsIncludeAllFilter<see cref="bool"/></param>
        /// <returns>The <see cref="IEnumerable{ChangeInformation}"/></returns>
        private IEnumerable<ChangeInformation> FilterSyncChangeData(IEnumerable<ChangeInformation> allChanges,
            long? changeNumberMinFilter, long? changeNumberMaxFilter,
            Guid? entityIdFilter, DateTime? changeTimeMinFilter, DateTime? changeTimeMaxFilter,
            int? delayedMinFilter, int? delayedMaxFilter,
            string changedFieldsFilter, bool changedFieldsIncludeAllFilter)
        {
            // Each bound that is set wraps the sequence in one more Where, and unset bounds add
            // nothing. Both bounds are inclusive, so min 5 and max 7 keep change numbers 5, 6 and
            // 7.
            if (changeNumberMinFilter.HasValue) allChanges = allChanges.Where(change => change.ChangeNumber >= changeNumberMinFilter.Value);
            if (changeNumberMaxFilter.HasValue) allChanges = allChanges.Where(change => change.ChangeNumber <= changeNumberMaxFilter.Value);

            // An entity filter keeps only the changes of exactly that one entity.
            if (entityIdFilter.HasValue) allChanges = allChanges.Where(change => change.EntityId == entityIdFilter.Value);

            // Change time bounds are inclusive and compare full DateTime values, so the time of
            // day counts too.
            if (changeTimeMinFilter.HasValue) allChanges = allChanges.Where(change => change.ChangeTime >= changeTimeMinFilter.Value);
            if (changeTimeMaxFilter.HasValue) allChanges = allChanges.Where(change => change.ChangeTime <= changeTimeMaxFilter.Value);

            // With both delay bounds set to the same value, only changes with exactly that delay
            // remain.
            if (delayedMinFilter.HasValue) allChanges = allChanges.Where(change => change.Delayed >= delayedMinFilter.Value);
            if (delayedMaxFilter.HasValue) allChanges = allChanges.Where(change => change.Delayed <= delayedMaxFilter.Value);

            // A null, empty or blank field list turns this filter off entirely.
            if (!String.IsNullOrWhiteSpace(changedFieldsFilter))
            {
                // Splits on commas and trims each token, so "Name, Email" becomes "Name" and
                // "Email".
                var filterValues = changedFieldsFilter.Split(',')
                    .Select(filterVal => filterVal.Trim()).ToArray();

                // Every token must be found in the change's fields. With the include-all flag set,
                // a change that has no fields also passes. For tokens Name and Email, fields
                // {Name} fail, {Name, Email, Phone} pass, and {} pass only when the flag is true.
                allChanges = allChanges.Where(change => filterValues.All(fv =>
                                   ((changedFieldsIncludeAllFilter && !change.ChangeFields.Any()) ||
                                    change.ChangeFields.Contains(fv))));
            }

            // The query is still unevaluated here, so enumerating it again runs every filter
            // again.
            return allChanges;
        }


        /// <summary>
        /// The OrderSyncChangeData
        /// </summary>
        /// <param name="changes">The changes<see cref="IEnumerable{ChangeInformation}"/></param>
        /// <param name="dtInfo">The dtInfo<see cref="DataTablesInformation"/></param>
        /// <returns>The <see cref="IEnumerable{ChangeInformation}"/></returns>
        private IEnumerable<ChangeInformation> OrderSyncChangeData(IEnumerable<ChangeInformation> changes,
            DataTablesInformation dtInfo)
        {
            // Without sorting columns, the input order is returned unchanged.
            if (dtInfo.Sorting.Columns.Any())
            {
                // Only the first sorting entry is used. Its key picks the direction, and its value
                // picks the key selector.
                var columnIndex = dtInfo.Sorting.Columns.First().Key;
                var transformedIndex = dtInfo.Sorting.Columns.First().Value;
                var sortDirection = dtInfo.Sorting.Directions[columnIndex];

                // The transformed index must be a key of KeySelectors (0, 2, 3 or 4). Keys are
                // boxed, so the default object comparer orders them by their own IComparable.
                return sortDirection == SortDirection.Ascending
                    ? changes.OrderBy(KeySelectors[transformedIndex])
                    : changes.OrderByDescending(KeySelectors[transformedIndex]);
            }

            // Returning the unsorted sequence keeps whatever order the caller supplied.
            return changes;
        }
    }
}
