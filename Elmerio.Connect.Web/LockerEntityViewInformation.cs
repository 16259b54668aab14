/*
 * Bundles one locker entity for display: partition and entity ids, the entity, its field values
 * and value types, its schema, DN, timestamps, an explore depth and a parent partition id.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Plus;
using ValueType = ZenmeDor.ValueType;


namespace Elmerio.Connect.Web
{
	public class LockerEntityViewInformation
	{
		public System.Guid PartitionId { get; set; }
		public System.Guid EntityId { get; set; }
		public LockerEntityInformation Entity { get; set; }

		/// <summary>
		/// Values are kept as strings, and SchemaTypes uses the same key type, so one key finds
		/// both a field's text and its value type.
		/// </summary>
		public IDictionary<AdapterEntityValueCollectionKey, string> EntityValues { get; set; }
		public IDictionary<AdapterEntityValueCollectionKey, ValueType> SchemaTypes { get; set; }
		public IEntitySchemaConfiguration Schema { get; set; }
		public string EntityDn { get; set; }
		public DateTime EntityCreatedTime { get; set; }
		public DateTime EntityModifiedTime { get; set; }
		public int ExploreDepth { get; set; }

		public System.Guid ParentPartitionId { get; set; }
	}
}
