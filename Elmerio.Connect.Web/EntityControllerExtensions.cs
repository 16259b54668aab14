namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Web.Mvc;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Connect.Web.Extensions;
    using Elmerio.Connect.Web.Extensions.SiteMap;
    using ZenmeDor;
    using ZenmeDor.Collections;
    using ZenmeDor.Configuration;
    using ZenmeDor.Diagnostics;
    using ZenmeDor.Naming;
    using ZenmeDor.Schema;
    using ZenmeDor.Scheduling;
    using ZenmeDor.ValueAdaptation;
    using ZenmeDor.Web;
    using ZenmeDor.Web.Adaptation;
    using ZenmeDor.Web.Authorization;
    using ZenmeDor.Web.Naming;
    using Elmerio.IdentityBroker.Client;
    using Elmerio.Product.IdentityBroker;
    using Elmerio.Product.IdentityBroker.Entities.Filters;
    using Elmerio.Product.IdentityBroker.Hierarchy;
    using Elmerio.Product.IdentityBroker.Resolution;

    /// <summary>
    /// Represents custom extension methods for the entity controller.
    /// </summary>
    public static class EntityControllerExtensions
    {
        /// <summary>
        /// Orders the specified schema rows to reflect on screen display by the controller when elements of the collection
        /// are rendered using the
        /// <code>Each</code> extension method for the <see cref="HtmlHelper"/>. The key is pushed to the top, followed by
        /// attributes that are not fixed.
        /// </summary>
        /// <param name="schemaRows">The schema rows to order.</param>
        /// <returns>Returns the schema rows, ordered.</returns>
        public static IEnumerable<EntitySchemaRowViewInformation> OrderSchemaViewInformation(
            this IEnumerable<EntitySchemaRowViewInformation> schemaRows)
        {
            // false sorts before true, so negating the flags puts key rows first and then fixed
            // rows; name breaks ties. Example: key "id", fixed "b", plain "a" give id, b, a.
            return
                schemaRows.OrderBy(row => !row.Key).ThenBy(row => !row.IsFixed)
                    .ThenBy(row => row.FieldName);
        }

        /// <summary>
        /// Orders the specified schema rows to reflect on screen display by the controller when elements of the collection
        /// are rendered using the
        /// <code>Each</code> extension method for the <see cref="HtmlHelper"/>. The key is pushed to the top, followed by
        /// attributes that are not fixed.
        /// </summary>
        /// <param name="schemaRows">The schema rows to order.</param>
        /// <param name="fixedSchemaFields">The list of schema fields that are considered read-only.</param>
        /// <returns>Returns the schema rows, ordered.</returns>
        public static IEnumerable<IEntitySchemaFieldDefinitionConfiguration> OrderSchemaConfiguration(
            this IEnumerable<IEntitySchemaFieldDefinitionConfiguration> schemaRows,
            IEnumerable<GroupedNameValueCollectionKey> fixedSchemaFields)
        {
            // Rows are fixed if their name appears in fixedSchemaFields; Contains is run for every
            // row as it is compared.
            return
                schemaRows.OrderBy(row => !row.Key).ThenBy(row => !fixedSchemaFields.Contains(row.FieldName))
                    .ThenBy(row => row.FieldName);
        }

        /// <summary>
        /// Orders the specified schema rows to reflect on screen display by the controller when elements of the collection
        /// are rendered using the
        /// <code>Each</code> extension method for the <see cref="HtmlHelper"/>. The key is pushed to the top, followed by
        /// attributes that are not fixed.
        /// </summary>
        /// <param name="schemaRows">The schema rows to order.</param>
        /// <returns>Returns the schema rows, ordered.</returns>
        public static IEnumerable<IEntitySchemaFieldDefinitionConfiguration> OrderSchemaConfiguration(
            this IEnumerable<IEntitySchemaFieldDefinitionConfiguration> schemaRows)
        {
            // With no fixed fields every row ranks the same on the second step, so the order is
            // key first, then name.
            return OrderSchemaConfiguration(schemaRows, Enumerable.Empty<GroupedNameValueCollectionKey>());
        }
    }
}
