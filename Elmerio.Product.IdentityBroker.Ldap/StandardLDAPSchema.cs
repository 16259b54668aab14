/*
 * Holds an LDAP server's schema definitions and renders them as the subschema search entry.
 * LDAPSchemaBase fills four lists in its constructor: syntaxes, object classes, attribute types
 * and matching rules. CreateSchema turns each requested list into one multi-valued attribute whose
 * values are the definitions' LDAP encodings. It can also add fixed objectClass and
 * subschemaSubentry values and a current modifyTimestamp. StandardLDAPSchema adds the root DSE,
 * subschema and container classes and the root-DSE attribute types. It also lets callers append
 * more definitions, which then appear in entries built afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.AttributeTypeDescriptions;
using Elmerio.Product.IdentityBroker.LDAPSyntaxDescriptions;
using Elmerio.Product.IdentityBroker.MatchingRuleDefinitions;
using Elmerio.Product.IdentityBroker.ObjectClassDescriptions;

using Rfc2251 = Elmerio.Product.IdentityBroker.Rfc2251;
using Rfc4511 = Elmerio.Product.IdentityBroker.Rfc4511;
using Rfc4517 = Elmerio.Product.IdentityBroker.Rfc4517;

using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.RequestHandlers.Handlers;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// The definition lists are protected, so subclasses extend the schema by adding to them after
    /// the base constructor has run.
    /// </summary>
    public abstract class LDAPSchemaBase
    {
        #region Fields
        /// <summary>
        /// Each list's order is the order its values appear in the rendered attribute.
        /// </summary>
        protected readonly List<Rfc4517.LDAPSyntaxDescription> LDAPSyntaxes;
        protected readonly List<ObjectClassDescription> ObjectClasses;
        protected readonly List<AttributeTypeDescription> AttributeTypes;
        protected readonly List<MatchingRuleDescription> MatchingRules;
        #endregion

        #region Constructors
        /// <summary>
        /// Seeds the core definitions every schema shares. These are the "top" class, three
        /// attribute types (createTimestamp, objectClass, entryUUID), 16 syntaxes and 34 matching
        /// rules.
        /// </summary>
        protected LDAPSchemaBase()
        {
            ObjectClasses = new List<ObjectClassDescription>
            {
                new TopObjectClass()
            };

            AttributeTypes = new List<AttributeTypeDescription>
            {
                new CreateTimestampAttributeTypeDescription(),
                new ObjectClassAttributeTypeDescription(),
                new EntryUUIDAttributeTypeDescription()
            };

            LDAPSyntaxes = new List<Rfc4517.LDAPSyntaxDescription>
            {
                new AttributeTypeDescriptionLDAPSyntax(),
                new BitStringLDAPSyntax(),
                new BooleanLDAPSyntax(),
                new DirectoryStringLDAPSyntax(),
                new DNLDAPSyntax(),
                new GeneralizedTimeLDAPSyntax(),
                new IA5StringLDAPSyntax(),
                new IntegerLDAPSyntax(),
                new LDAPSyntaxDescriptionLDAPSyntax(),
                new MatchingRuleDescriptionLDAPSyntax(),
                new MatchingRuleUseDescriptionLDAPSyntax(),
                new ObjectClassDescriptionLDAPSyntax(),
                new OctetStringLDAPSyntax(),
                new OIDLDAPSyntax(),
                new UUIDLDAPSyntax(),
                new JpegLDAPSyntax()
            };

            MatchingRules = new List<MatchingRuleDescription>
            {
                new BitStringMatchMatchingRule(),
                new BooleanMatchMatchingRule(),
                new CaseExactIA5MatchMatchingRule(),
                new CaseExactMatchMatchingRule(),
                new CaseExactOrderingMatchMatchingRule(),
                new CaseExactSubstringsMatchMatchingRule(),
                new CaseIgnoreIA5MatchMatchingRule(),
                new CaseIgnoreIA5SubstringsMatchMatchingRule(),
                new CaseIgnoreListMatchMatchingRule(),
                new CaseIgnoreListSubstringsMatchMatchingRule(),
                new CaseIgnoreMatchMatchingRule(),
                new CaseIgnoreOrderingMatchMatchingRule(),
                new CaseIgnoreSubstringsMatchMatchingRule(),
                new DirectoryStringFirstComponentMatchMatchingRule(),
                new DistinguishedNameMatchMatchingRule(),
                new GeneralizedTimeMatchMatchingRule(),
                new GeneralizedTimeOrderingMatchMatchingRule(),
                new IntegerFirstComponentMatchMatchingRule(),
                new IntegerMatchMatchingRule(),
                new IntegerOrderingMatchMatchingRule(),
                new KeywordMatchMatchingRule(),
                new NumericStringMatchMatchingRule(),
                new NumericStringOrderingMatchMatchingRule(),
                new NumericStringSubstringsMatchMatchingRule(),
                new ObjectIdentifierFirstComponentMatchMatchingRule(),
                new ObjectIdentifierMatchMatchingRule(),
                new OctetStringMatchMatchingRule(),
                new OctetStringOrderingMatchMatchingRule(),
                new TelephoneNumberMatchMatchingRule(),
                new TelephoneNumberSubstringsMatchMatchingRule(),
                new UniqueMemberMatchMatchingRule(),
                new UUIDMatchMatchingRule(),
                new UUIDOrderingMatchMatchingRule(),
                new WordMatchMatchingRule()
            };
        }
        #endregion

        /// <summary>
        /// requested holds the attribute names the client asked for. Only names present in it
        /// produce attributes, so an empty set yields an entry with no attributes.
        /// </summary>
        public Elmerio.Product.IdentityBroker.Rfc2251.RfcSearchResultEntry CreateSchema(DistinguishedName dn, HashSet<string> requested)
        {
            // Lookups must ignore case, as LDAP attribute names do. A set with any other comparer
            // is copied into a case-insensitive one. For example, {"OBJECTCLASSES"} under the
            // default comparer is copied, and it then matches "objectClasses". A set that is
            // already case-insensitive is used as given.
            if (!requested.Comparer.Equals(StringComparer.InvariantCultureIgnoreCase))
            {
                var caseInsens = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                caseInsens.AddRange(requested);
                requested = caseInsens;
            }
            var rfcAttributes = new Rfc4511.PartialAttributeList();
            if (requested.Contains("ldapSyntaxes")) 
            {
                // Each syntax contributes one octet-string value, its LDAPEncoding text, and the
                // same pattern is used for the other three definition lists below.
                rfcAttributes.Add(new Rfc4511.PartialAttribute(new Rfc4511.AttributeDescription("ldapSyntaxes"), LDAPSyntaxes.Select(syntax => new Asn1OctetString(syntax.LDAPEncoding))));      
            }
            if (requested.Contains("objectClasses")) 
            {
                rfcAttributes.Add(new Rfc4511.PartialAttribute(new Rfc4511.AttributeDescription("objectClasses"), ObjectClasses.Select(oc => new Asn1OctetString(oc.LDAPEncoding))));      
            }

            if (requested.Contains("attributeTypes")) 
            {
                rfcAttributes.Add(new Rfc4511.PartialAttribute(new Rfc4511.AttributeDescription("attributeTypes"), AttributeTypes.Select(at => new Asn1OctetString(at.LDAPEncoding))));      
            }

            if (requested.Contains("matchingRules")) 
            {
                rfcAttributes.Add(new Rfc4511.PartialAttribute(new Rfc4511.AttributeDescription("matchingRules"), MatchingRules.Select(mr => new Asn1OctetString(mr.LDAPEncoding))));      
            }

            if (requested.Contains("objectClass")) 
            {
                // The schema entry itself is described as a "top"/"subschema" object, fixed rather
                // than taken from the ObjectClasses list.
                rfcAttributes.Add(new Rfc4511.PartialAttribute(new Rfc4511.AttributeDescription("objectClass"), new[] { new Asn1OctetString("top"), new Asn1OctetString("subschema") }));      
            }

            if (requested.Contains("subschemaSubentry")) 
            {
                // Points at "cn=schema", the same value the container converter returns for
                // subschemaSubentry.
                rfcAttributes.Add(new Rfc4511.PartialAttribute(new Rfc4511.AttributeDescription("subschemaSubentry"), new[] { new Asn1OctetString("cn=schema") }));      
            }

            if (requested.Contains("modifyTimestamp")) 
            {
                // The value is the local time of this call, converted to generalized-time text, so
                // each request reports a fresh timestamp.
                rfcAttributes.Add(new Rfc4511.PartialAttribute(new Rfc4511.AttributeDescription("modifyTimestamp"), new[] { new Asn1OctetString(DateTime.Now.ConvertDateTimeToGeneralizedTimeString()) }));      
            }

            // The entry name is the DN's string form lowercased, so "CN=Schema" is returned as
            // "cn=schema".
            return new Rfc2251.RfcSearchResultEntry(dn.ToString().ToLower(), rfcAttributes);
        }
    }

    /// <summary>
    /// Extends the base schema with the definitions needed to describe the root DSE, the subschema
    /// entry and containers.
    /// </summary>
    public class StandardLDAPSchema : LDAPSchemaBase
    {
        #region Constructors

        public StandardLDAPSchema() 
            : base()
        {
            // Runs after the base constructor, so these entries follow the base ones, e.g.
            // ObjectClasses becomes top, root DSE, subschema, container.
            ObjectClasses.Add(new LDAPRootDSEObjectClass());
            ObjectClasses.Add(new SubschemaObjectClass());
            ObjectClasses.Add(new ContainerObjectClass());
            AttributeTypes.Add(new SubschemaSubentryAttributeTypeDescription());
            AttributeTypes.Add(new SupportedControlAttributeTypeDescription());
            AttributeTypes.Add(new SupportedLDAPVersionAttributeTypeDescription());
            AttributeTypes.Add(new VendorNameAttributeTypeDescription());
            AttributeTypes.Add(new VendorVersionAttributeTypeDescription());
            AttributeTypes.Add(new NamingContextsAttributeTypeDescription());
        }
        #endregion

        /// <summary>
        /// Appends without checking for an existing entry. Since List allows duplicates, adding the
        /// same description twice emits its encoding twice.
        /// </summary>
        public void AddAttributeType(AttributeTypeDescription attributeTypeDescription)
        {
            this.AttributeTypes.Add(attributeTypeDescription);
        }
        /// <summary>
        /// Appends to the end of ObjectClasses, after the standard classes, with the same duplicate
        /// behaviour as AddAttributeType.
        /// </summary>
        public void AddObjectClass(ObjectClassDescription objectClassDescription)
        {
            this.ObjectClasses.Add(objectClassDescription);
        }

    }
}
