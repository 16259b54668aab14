using System;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Class defining some default LDAP constants, including root DSE, schema and URI container DNs, and searches for
	/// finding information about an LDAP service.
	/// </summary>
	public static class LdapConstants
	{
		/// <summary>
		/// The name of an attribute containing the LDAP server's change log.
		/// </summary>
		public const string ChangeLogAttribute = "ChangeLog";

		/// <summary>
		/// The name of an attribute indicating the default naming context for the LDAP server.
		/// </summary>
		public const string DefaultNamingContextAttribute = "DefaultNamingContext";

		/// <summary>
		/// The name of an attribute indicating the last change number applied by the LDAP server.
		/// </summary>
		public const string LastChangeNumberAttribute = "LastChangeNumber";

		/// <summary>
		/// The name of an attribute indicating an object's supported object classes.
		/// </summary>
		public const string ObjectClassAttribute = "objectClass";

		/// <summary>
		/// The name of an attribute indicating the DN for a schema object not visible from the root DSE search.
		/// </summary>
		public const string SubschemaSubentryAttribute = "SubschemaSubentry";

		/// <summary>
		/// The name of an attribute containing attribute schema.
		/// </summary>
		public const string AttributeTypesAttribute = "AttributeTypes";

		/// <summary>
		/// The name of an attribute containing object schema.
		/// </summary>
		public const string ObjectClassesAttribute = "ObjectClasses";

		/// <summary>
		/// The name of an attribute in a change log containing the DN of the entry being updated.
		/// </summary>
		public const string ChangeLogDNAttribute = "reqDN";

		/// <summary>
		/// The name of an attribute in a change log containing the modifications to apply.
		/// </summary>
		public const string ChangeLogModificationsAttribute = "reqMod";

		/// <summary>
		/// The name of an attribute in a change log containing the new RDN for rename operations.
		/// </summary>
		public const string ChangeLogNewRdnAttribute = "reqNewRDN";

		/// <summary>
		/// The name of an attribute in a change log containing the new parent DN for move operations.
		/// </summary>
		public const string ChangeLogNewSuperiorAttribute = "reqNewSuperior";

		/// <summary>
		/// The name of an attribute containing a change number.
		/// </summary>
		public const string ChangeNumberAttribute = "changeNumber";

		/// <summary>
		/// The name of an attribute containing an entry's UUID.
		/// </summary>
		public const string EntryUuidAttribute = "entryUUID";

		/// <summary>
		/// The distinguished name of an entry that can be targeted for requests where a base object is needed, but no specific.
		/// target is relevant, such as the root DSE or schema.
		/// </summary>
		public const string BaseObjectDN = "";

		/// <summary>
		/// The distinguished name of a naming context (typically the first provisioning partition) that can be used when no
		/// specific context is known.
		/// </summary>
		public const string DefaultNamingContextValue = "DC=IdentityBroker";

		/// <summary>
		/// A filter to perform searches when no specific object classes are relevant.
		/// </summary>
		public const string DefaultFilter = "(ObjectClass=*)";

		/// <summary>
		/// A filter to find entries that are of the 'container' object class.
		/// </summary>
		public const string ContainerFilter = "(ObjectClass=Container)";

		/// <summary>
		/// A filter to find sub schema entries.
		/// </summary>
		public const string SubSchemaFilter = "(ObjectClass=SubSchema)";

		/// <summary>
		/// A filter to find entries of a specific object class.
		/// </summary>
		public const string ObjectClassFilterTemplate = "(ObjectClass={0})";

		/// <summary>
		/// A filter to find change log entries within a specific object class after a specific change number.
		/// </summary>
		public const string ChangeNumberPartitionFilterTemplate = "(&(ObjectClass=*)(Partition={0})(ChangeNumber>={1}))";

		/// <summary>
		/// A filter to find change log entries at a specific change number.
		/// </summary>
		public const string ChangeNumberVerifyFilterTemplate = "(&(ObjectClass=*)(ChangeNumber={0}))";

		/// <summary>
		/// The name of a change operation specifying a create operation.
		/// </summary>
		public const string ChangeLogAddType = "AuditAdd";

		/// <summary>
		/// The name of a change operation specifying a delete operation.
		/// </summary>
		public const string ChangeLogDeleteType = "AuditDelete";

		/// <summary>
		/// The name of a change operation specifying a modify operation.
		/// </summary>
		public const string ChangeLogModifyType = "AuditModify";

		/// <summary>
		/// The name of a change operation specifying a modify DN operation, such as a move or rename.
		/// </summary>
		public const string ChangeLogModRdnType = "AuditModRDN";
		/// <summary>
		/// The OID for the Generalized Time attribute type syntax.
		/// </summary>
		public const string AttributeTypeGeneralizedTimeSyntaxOid = "1.3.6.1.4.1.1466.115.121.1.24";

		/// <summary>
		/// The OID for the Object Identifier attribute type syntax.
		/// </summary>
		public const string AttributeTypeOidSyntaxOid = "1.3.6.1.4.1.1466.115.121.1.38";

		/// <summary>
		/// The OID for the Universal Unique Identifier attribute type syntax.
		/// </summary>
		public const string AttributeTypeUuidSyntaxOid = "1.3.6.1.1.16.1";

		/// <summary>
		/// The OID for the Distinguished Name attribute type syntax.
		/// </summary>
		public const string AttributeTypeDNSyntaxOid = "1.3.6.1.4.1.1466.115.121.1.12";

		/// <summary>
		/// The OID for the Integer attribute type syntax.
		/// </summary>
		public const string AttributeTypeIntegerSyntaxOid = "1.3.6.1.4.1.1466.115.121.1.27";

		/// <summary>
		/// The OID for the Direcory String attribute type syntax.
		/// </summary>
		public const string AttributeTypeStringSyntaxOid = "1.3.6.1.4.1.1466.115.121.1.15";

		/// <summary>
		/// The OID for the JPEG attribute type syntax.
		/// </summary>
		public const string AttributeTypeJpegSyntaxOid = "1.3.6.1.4.1.1466.115.121.1.28";

		/// <summary>
		/// The OID for the Boolean attribute type syntax.
		/// </summary>
		public const string AttributeTypeBooleanSyntaxOid = "1.3.6.1.4.1.1466.115.121.1.7";

		/// <summary>
		/// The name of the name property within a schema definition.
		/// </summary>
		public const string SchemaAttributeTypeNameProperty = "NAME";

		/// <summary>
		/// The name of the syntax property within a schema definition.
		/// </summary>
		public const string SchemaAttributeTypeSyntaxProperty = "SYNTAX";

		/// <summary>
		/// The name of the no user modification property within a schema definition.
		/// </summary>
		public const string SchemaAttributeTypeNoUserModificationProperty = "NOUSERMODIFICATION";

		/// <summary>
		/// The name of the single value property within a schema definition.
		/// </summary>
		public const string SchemaAttributeTypeSingleValueProperty = "SINGLEVALUE";

		/// <summary>
		/// The name of the description property within a schema definition.
		/// </summary>
		public const string SchemaAttributeTypeDescriptionProperty = "DESC";

		/// <summary>
		/// The name of the obsolete property within a schema definition.
		/// </summary>
		public const string SchemaAttributeTypeObsoleteProperty = "OBSOLETE";

		/// <summary>
		/// The name of the super property within a schema definition.
		/// </summary>
		public const string SchemaAttributeTypeSuperProperty = "SUP";

		/// <summary>
		/// The name of the equality property within a schema definition.
		/// </summary>
		public const string SchemaAttributeTypeEqualityProperty = "EQUALITY";

		/// <summary>
		/// The name of the ordering property within a schema definition.
		/// </summary>
		public const string SchemaAttributeTypeOrderingProperty = "ORDERING";

		/// <summary>
		/// The name of the substring property within a schema definition.
		/// </summary>
		public const string SchemaAttributeTypeSubstringProperty = "SUBSTR";

		/// <summary>
		/// The name of the collective property within a schema definition.
		/// </summary>
		public const string SchemaAttributeTypeCollectiveProperty = "COLLECTIVE";

		/// <summary>
		/// The name of the usage property within a schema definition.
		/// </summary>
		public const string SchemaAttributeTypeUsageProperty = "USAGE";

		/// <summary>
		/// The name of the attribute property within an object schema definition that specifies optional attributes.
		/// </summary>
		public const string SchemaObjectTypeMayProperty = "MAY";

		/// <summary>
		/// The name of the attribute property within an object schema definition that specifies required attributes.
		/// </summary>
		public const string SchemaObjectTypeMustProperty = "MUST";

		/// <summary>
		/// The name of the usage containing attributes for user applications.
		/// </summary>
		public const string SchemaAttributeTypeUserApplicationsUsage = "userApplications";

		/// <summary>
		/// The name of the usage containing attributes for directory operations.
		/// </summary>
		public const string SchemaAttributeTypeDirectoryOperationUsage = "directoryOperation";

		/// <summary>
		/// The name of the usage containing attributes for distributed operation.
		/// </summary>
		public const string SchemaAttributeTypeDistributedOperationUsage = "distributedOperation";

		/// <summary>
		/// The name of the usage containing attributes for DSA operations.
		/// </summary>
		public const string SchemaAttributeTypeDsaOperationUsage = "dSAOperation";

		/// <summary>
		/// The name of the name property within an object schema definition.
		/// </summary>
		public const string SchemaObjectTypeNameProperty = "NAME";

		/// <summary>
		/// The name of the super object class property within an object schema definition.
		/// </summary>
		public const string SchemaObjectTypeSuperProperty = "SUP";

		/// <summary>
		/// The name of the object type within an object class definition.
		/// </summary>
		public const string SchemaObjectTypeTypeProperty = "TYPE";

		/// <summary>
		/// The name of the obsolete property within an object class definition.
		/// </summary>
		public const string SchemaObjectTypeObsoleteProperty = "OBSOLETE";

		/// <summary>
		/// The name of the description property within an object schema definition.
		/// </summary>
		public const string SchemaObjectTypeDescriptionProperty = "DESC";

		/// <summary>
		/// The object class name denoting an abstract object class.
		/// </summary>
		public const string SchemaObjectTypeAbstractType = "ABSTRACT";

		/// <summary>
		/// The object class name denoting an structural object class.
		/// </summary>
		public const string SchemaObjectTypeStructuralType = "STRUCTURAL";

		/// <summary>
		/// The object class name denoting an auxilliary object class.
		/// </summary>
		public const string SchemaObjectTypeAuxiliaryType = "AUXILIARY";

		/// <summary>
		/// Template for specifying the DN for an RDN relative to a parent DN.
		/// </summary>
		public const string RdnParentDistinguishedNameTemplate = "{0},{1}";

		/// <summary>
		/// The name of the container object class.
		/// </summary>
		public const string ContainerTypeName = "container";

		/// <summary>
		/// Returns a search request to look up an entry's object classifications.
		/// </summary>
		/// <param name="dn">The entry's DN.</param>
		/// <returns>A search request to look up an entry's object classifications.</returns>
		public static SearchRequest EntryObjectClassSearchRequest(string dn)
		{
			// A base-object search reads only the named entry, and asking for objectClass alone
			// keeps the returned entry small; the filter matches every entry so it never excludes
			// the target.
			return new SearchRequest(dn, DefaultFilter, SearchScope.BaseObject, new string[] { ObjectClassAttribute });
		}

		/// <summary>
		/// Returns a search request to look up the schema for an LDAP service for a specified DN.
		/// </summary>
		/// <param name="schemaDN">The DN representing the schema subschema subentry.</param>
		/// <returns>A search request to look up the schema for an LDAP service for a specified DN.</returns>
		public static SearchRequest SchemaSearchRequest(string schemaDN)
		{
			// The schema DN normally comes from the root DSE's SubschemaSubentry value, since the
			// schema entry is not visible from the root DSE search itself. Only object class and
			// attribute type definitions are requested.
			return new SearchRequest(schemaDN, SubSchemaFilter, SearchScope.BaseObject, DefaultSchemaAttributes);
		}

		/// <summary>
		/// Returns a search request to look up the hierarchy of an LDAP service.
		/// </summary>
		/// <param name="parentDN">The parent entry in which to perform the search.</param>
		/// <returns>A search request to look up the hierarchy of an LDAP service.</returns>
		public static SearchRequest HierarchySearchRequest(string parentDN)
		{
			// Single-level scope returns only the immediate child containers of the parent, so
			// walking a deeper hierarchy needs one search per level. The empty attribute list
			// still returns each entry's DN.
			return new SearchRequest(parentDN, ContainerFilter, SearchScope.SingleLevel, new string[0]);
		}

		/// <summary>
		/// The default request attributes to request from an LDAP service when searching for the root DSE.
		/// </summary>
		private static readonly string[] DefaultRootDseAttributes = new string[]
		{
			SubschemaSubentryAttribute,
			ChangeLogAttribute,
			ObjectClassAttribute,
			LastChangeNumberAttribute,
			DefaultNamingContextAttribute,
			AttributeResources.NamingContextsAttribute
		};

		/// <summary>
		/// The default request attributes to request from an LDAP service when searching for the schema.
		/// </summary>
		private static readonly string[] DefaultSchemaAttributes = new string[]
		{
			ObjectClassesAttribute,
			AttributeTypesAttribute
		};

		/// <summary>
		/// A reusable search request for finding an LDAP service's root DSE.
		/// </summary>
		public static readonly SearchRequest DefaultRootDseSearchRequest =
			new SearchRequest(BaseObjectDN, DefaultFilter, SearchScope.BaseObject, DefaultRootDseAttributes);
	}
}
