/*
 * Turns one adapter entity into an LDAP search result entry holding only the attributes the
 * request's attribute selection asks for. Transform walks the entity schema and encodes each
 * selected value that the entity holds through a syntax adapter chosen by value type. It then
 * appends, in this order, OU, objectClass and the operational attributes. The selection and schema
 * are fixed at construction, so one converter serves one search request shape.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Principal;

using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Adapters;
using Elmerio.Product.IdentityBroker.Rfc2251;
using Elmerio.Product.IdentityBroker.Rfc4511;

namespace Elmerio.Product.IdentityBroker
{
    public class EntityToLDAPEntryConverter : IValueAdapter<RfcSearchResultEntry, IAdapterEntity>
    {
        private readonly IRfcAttributeSelection _AttributeSelection;
        /// <summary>
        /// Syntax adapters keyed by the base value type, with the custom-prefix bits already
        /// cleared before lookup.
        /// </summary>
        private readonly IDictionary<ValueType, ILDAPSpecificEncodingAdapter<IValue>> _LDAPSyntaxAdapters;
        private readonly IEntitySchema _Schema;

        public EntityToLDAPEntryConverter(IRfcAttributeSelection attributeSelection, IEntitySchema schema)
        {
            _AttributeSelection = attributeSelection;
            _Schema = schema;
            _LDAPSyntaxAdapters = LDAPSyntaxes.GetTypeAdapterDictionary();
        }

        public RfcSearchResultEntry Transform(IAdapterEntity sourceValue)
        {
            var partialAttributes = new PartialAttributeList();

            // Case-insensitive copy of the requested names, used only for the OU check below; the
            // other checks ask the selection's own collection.
            var selectedDescriptions = new HashSet<string>(_AttributeSelection.AttributeDescriptions, System.StringComparer.InvariantCultureIgnoreCase);

            foreach (var schemaElement in _Schema)
            {
                var valueName = schemaElement.Key.ValueName;

                // A schema attribute is emitted only when the selection allows it and the entity
                // holds a value, so absent values yield no empty attribute.
                if (ProcessAttribute(valueName) && sourceValue.Contains(valueName))
                {
                    var valueEntry = sourceValue.GetValueEntry(valueName);
                    // Clears the custom-prefix bits so custom types share the adapter of their
                    // base type; for example, a type of CustomPrefix combined with a base type is
                    // looked up under that base type alone.
                    var valueType = valueEntry.ValueType & ~ValueType.CustomPrefix;

                    partialAttributes.Add(
                        new PartialAttribute((AttributeDescription)valueName, _LDAPSyntaxAdapters[valueType].Transform(valueEntry))
                    );
                }
            }

            // OU is returned only when named in the list, matched in any letter case, and never
            // for the all-attributes choices; its value is the container name taken from the
            // entity's DN.
            if (selectedDescriptions.Contains("OU")) partialAttributes.Add(new PartialAttribute((AttributeDescription)"OU", (Asn1OctetString)sourceValue.DN.GetContainerName()));

            ProcessOtherAttributes(partialAttributes);
            ProcessOperationalAttributes(sourceValue, partialAttributes);

            return new RfcSearchResultEntry((RfcLdapDN)sourceValue.DN, partialAttributes);
        }

        /// <summary>
        /// Returns false for NoAttributes and true for every other choice except List, which needs
        /// the name in the requested descriptions; so AllOperationalAttributes also lets every
        /// schema attribute through here.
        /// </summary>
        private bool ProcessAttribute(string attributeDescription)
        {
            return _AttributeSelection.AttributeSelectionChoice != RfcAttributeSelectionChoice.NoAttributes
                && (_AttributeSelection.AttributeSelectionChoice != RfcAttributeSelectionChoice.List || _AttributeSelection.AttributeDescriptions.Contains(attributeDescription));
        }

        private void ProcessOtherAttributes(PartialAttributeList attributes)
        {
            // objectClass carries the schema's single object class and is added for AllAttributes
            // or AllUserAttributes, or when it is listed by name.
            if (_AttributeSelection.AttributeSelectionChoice == RfcAttributeSelectionChoice.AllAttributes || _AttributeSelection.AttributeSelectionChoice == RfcAttributeSelectionChoice.AllUserAttributes || _AttributeSelection.AttributeDescriptions.Contains("objectClass")) attributes.Add(new PartialAttribute((AttributeDescription)"objectClass", (Asn1OctetString)_Schema.ObjectClass));
        }

        private void ProcessOperationalAttributes(IAdapterEntity entity, PartialAttributeList attributes)
        {
            // With AllAttributes or AllOperationalAttributes, all five operational attributes are
            // added; otherwise each is added only when named, so a List holding just "entryUUID"
            // adds only that one.
            bool includeAll = _AttributeSelection.AttributeSelectionChoice == RfcAttributeSelectionChoice.AllOperationalAttributes || _AttributeSelection.AttributeSelectionChoice == RfcAttributeSelectionChoice.AllAttributes;

            // NoAttributes never returns operational attributes; beside AllUserAttributes the named
            // ones are returned (RFC 4511 4.5.1.8). creatorsName and modifiersName are not kept,
            // so they are left out.
            if (_AttributeSelection.AttributeSelectionChoice != RfcAttributeSelectionChoice.NoAttributes)
            {
                if (includeAll || _AttributeSelection.AttributeDescriptions.Contains("createTimestamp"))
                {
                    attributes.Add(new PartialAttribute((AttributeDescription)"createTimestamp", (Asn1OctetString)LDAPSyntaxes.ConvertDateTimeToGeneralizedTimeString(entity.CreatedTime)));
                }

                if (includeAll || _AttributeSelection.AttributeDescriptions.Contains("modifyTimestamp"))
                {
                    attributes.Add(new PartialAttribute((AttributeDescription)"modifyTimestamp", (Asn1OctetString)LDAPSyntaxes.ConvertDateTimeToGeneralizedTimeString(entity.ModifiedTime)));
                }

                if (includeAll || _AttributeSelection.AttributeDescriptions.Contains("entryUUID"))
                {
                    attributes.Add(new PartialAttribute((AttributeDescription)"entryUUID", (Asn1OctetString)LDAPSyntaxes.ConvertGuidToUUIDString(entity.EntityId)));
                }

                if (includeAll || _AttributeSelection.AttributeDescriptions.Contains("subschemaSubentry"))
                {
                    // Every entry points at the same fixed subschema entry name.
                    attributes.Add(new PartialAttribute((AttributeDescription)"subschemaSubentry", (Asn1OctetString)"cn=schema"));
                }

                if (includeAll || _AttributeSelection.AttributeDescriptions.Contains("distinguishedName"))
                {
                    attributes.Add(new PartialAttribute((AttributeDescription)"distinguishedName", new Asn1OctetString(entity.DN)));
                }
            }
        }
    }
}
