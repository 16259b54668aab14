/*
 * Carries the view data for configuring an adapter's Dn template: the required adapter id, the
 * template text, the entity schema, and a value type for each grouped schema key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ZenmeDor.Collections;
using ZenmeDor.Value;
using ValueType = ZenmeDor.ValueType;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class AdapterConfigureDnViewInformation
    {
        [Required]
        public Guid AdapterId { get; set; }

        public string Template { get; set; }

        public IEntitySchemaConfiguration Schema { get; set; }

        public IDictionary<GroupedNameValueCollectionKey, ValueType> SchemaTypes { get; set; }
    }
}
