/*
 * Describes one schema view row: its field definition configuration, field key, validator factory
 * name and row Guid.
 */
using System;

using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class SchemaRowViewInformation
    {
		public Product.IdentityBroker.EntitySchemaFieldDefinitionConfiguration EntitySchemaFieldDefinitionConfiguration { get; set; }

		public AdapterEntityValueCollectionKey FieldName { get; set; }

		public string ValidatorFactoryName { get; set; }

		public System.Guid Id { get; set; }
    }
}
