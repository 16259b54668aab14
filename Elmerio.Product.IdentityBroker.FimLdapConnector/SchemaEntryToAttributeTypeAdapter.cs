/*
 * Converts an LDAP attribute definition into a metadirectory schema attribute. Its syntax OID is
 * looked up in a fixed table, and the result is created as single- or multi-valued with an
 * import-only or import-export flow.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System;
    using System.Collections.Generic;
    using Microsoft.MetadirectoryServices;
    
public class SchemaEntryToAttributeTypeAdapter
    {
        /// <summary>
        /// Several text-like syntaxes collapse to String, including generalized time, OID and UUID.
        /// DN becomes Reference and JPEG becomes Binary.
        /// </summary>
        private static readonly IDictionary<string, AttributeType> Syntaxes = new Dictionary<string, AttributeType>
        {
            {AttributeResources.AttributeTypeGeneralizedTimeSyntaxOID, AttributeType.String},
            {AttributeResources.AttributeTypeOIDSyntaxOID, AttributeType.String},
            {AttributeResources.AttributeTypeUUIDSyntaxOID, AttributeType.String},
            {AttributeResources.AttributeTypeDNSyntaxOID, AttributeType.Reference},
            {AttributeResources.AttributeTypeIntegerSyntaxOID, AttributeType.Integer},
            {AttributeResources.AttributeTypeStringSyntaxOID, AttributeType.String},
            {AttributeResources.AttributeTypeBooleanSyntaxOID, AttributeType.Boolean},
            {AttributeResources.AttributeTypeJpegSyntaxOID, AttributeType.Binary},
        };

        public SchemaAttribute Transform(LdapAttributeDefinition attribute)
        {
            var name = attribute.Name;
            AttributeType syntax;
            if (!Syntaxes.TryGetValue(attribute.Syntax, out syntax))
            {
                // An unlisted syntax is not skipped. It throws with the syntax OID as the message,
                // which aborts the whole schema build in LdapConnectionProxy.Schema.
                throw new KeyNotFoundException(attribute.Syntax);
            }
            // A read-only directory attribute is offered for import only. It is never
            // offered for export.
            var operation = attribute.Readonly ? AttributeOperation.ImportOnly : AttributeOperation.ImportExport;
            return attribute.SingleValued ? SchemaAttribute.CreateSingleValuedAttribute(name, syntax, operation) : SchemaAttribute.CreateMultiValuedAttribute(name, syntax, operation);
        }
    }
}
