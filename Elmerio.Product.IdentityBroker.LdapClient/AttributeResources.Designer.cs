namespace Elmerio.Product.IdentityBroker {
    /// <summary>
    ///   Strongly-typed and parameterized string resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AttributeResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AttributeResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Elmerio.Product.IdentityBroker.Ldap.AttributeResources", typeof(AttributeResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AttributesAttribute {
            get {
                return ResourceManager.GetString("AttributesAttribute", resourceCulture);
            }
        }
        
        public static string AttributeTypeBooleanSyntaxOID {
            get {
                return ResourceManager.GetString("AttributeTypeBooleanSyntaxOID", resourceCulture);
            }
        }
        
        public static string AttributeTypeDNSyntaxOID {
            get {
                return ResourceManager.GetString("AttributeTypeDNSyntaxOID", resourceCulture);
            }
        }
        
        public static string AttributeTypeGeneralizedTimeSyntaxOID {
            get {
                return ResourceManager.GetString("AttributeTypeGeneralizedTimeSyntaxOID", resourceCulture);
            }
        }
        
        public static string AttributeTypeIntegerSyntaxOID {
            get {
                return ResourceManager.GetString("AttributeTypeIntegerSyntaxOID", resourceCulture);
            }
        }
        
        public static string AttributeTypeJpegSyntaxOID {
            get {
                return ResourceManager.GetString("AttributeTypeJpegSyntaxOID", resourceCulture);
            }
        }
        
        public static string AttributeTypeOIDSyntaxOID {
            get {
                return ResourceManager.GetString("AttributeTypeOIDSyntaxOID", resourceCulture);
            }
        }
        
        public static string AttributeTypesAttribute {
            get {
                return ResourceManager.GetString("AttributeTypesAttribute", resourceCulture);
            }
        }
        
        public static string AttributeTypeStringSyntaxOID {
            get {
                return ResourceManager.GetString("AttributeTypeStringSyntaxOID", resourceCulture);
            }
        }
        
        public static string AttributeTypeUUIDSyntaxOID {
            get {
                return ResourceManager.GetString("AttributeTypeUUIDSyntaxOID", resourceCulture);
            }
        }
        
        public static string BaseObjectDN {
            get {
                return ResourceManager.GetString("BaseObjectDN", resourceCulture);
            }
        }
        
        public static string ChangeLogAddType {
            get {
                return ResourceManager.GetString("ChangeLogAddType", resourceCulture);
            }
        }
        
        public static string ChangeLogAttribute {
            get {
                return ResourceManager.GetString("ChangeLogAttribute", resourceCulture);
            }
        }
        
        public static string ChangeLogDeleteType {
            get {
                return ResourceManager.GetString("ChangeLogDeleteType", resourceCulture);
            }
        }
        
        public static string ChangeLogDNAttribute {
            get {
                return ResourceManager.GetString("ChangeLogDNAttribute", resourceCulture);
            }
        }
        
        public static string ChangeLogMissingEntryTemplate {
            get {
                return ResourceManager.GetString("ChangeLogMissingEntryTemplate", resourceCulture);
            }
        }
        
        public static string ChangeLogModificationsAttribute {
            get {
                return ResourceManager.GetString("ChangeLogModificationsAttribute", resourceCulture);
            }
        }
        
        public static string ChangeLogModifyType {
            get {
                return ResourceManager.GetString("ChangeLogModifyType", resourceCulture);
            }
        }
        
        public static string ChangeLogModRDNType {
            get {
                return ResourceManager.GetString("ChangeLogModRDNType", resourceCulture);
            }
        }
        
        public static string ChangeLogNewRDNAttribute {
            get {
                return ResourceManager.GetString("ChangeLogNewRDNAttribute", resourceCulture);
            }
        }
        
        public static string ChangeLogNewSuperiorAttribute {
            get {
                return ResourceManager.GetString("ChangeLogNewSuperiorAttribute", resourceCulture);
            }
        }
        
        public static string ChangeNumberAttribute {
            get {
                return ResourceManager.GetString("ChangeNumberAttribute", resourceCulture);
            }
        }
        
        public static string ChangeNumberPartitionFilterTemplate {
            get {
                return ResourceManager.GetString("ChangeNumberPartitionFilterTemplate", resourceCulture);
            }
        }
        
        public static string ChangeNumberVerifyFilterTemplate {
            get {
                return ResourceManager.GetString("ChangeNumberVerifyFilterTemplate", resourceCulture);
            }
        }
        
        public static string ConfigureNamingContextAttribute {
            get {
                return ResourceManager.GetString("ConfigureNamingContextAttribute", resourceCulture);
            }
        }
        
        public static string ContainerFilter {
            get {
                return ResourceManager.GetString("ContainerFilter", resourceCulture);
            }
        }
        
        public static string ContainerTypeName {
            get {
                return ResourceManager.GetString("ContainerTypeName", resourceCulture);
            }
        }
        
        public static string DefaultFilter {
            get {
                return ResourceManager.GetString("DefaultFilter", resourceCulture);
            }
        }
        
        public static string DefaultNamingContextAttribute {
            get {
                return ResourceManager.GetString("DefaultNamingContextAttribute", resourceCulture);
            }
        }
        
        public static string DNSHostNameAttribute {
            get {
                return ResourceManager.GetString("DNSHostNameAttribute", resourceCulture);
            }
        }
        
        public static string EntryUUIDAttribute {
            get {
                return ResourceManager.GetString("EntryUUIDAttribute", resourceCulture);
            }
        }
        
        public static string ForestFunctionalityAttribute {
            get {
                return ResourceManager.GetString("ForestFunctionalityAttribute", resourceCulture);
            }
        }
        
        public static string HighestCommitedUSNAttribute {
            get {
                return ResourceManager.GetString("HighestCommitedUSNAttribute", resourceCulture);
            }
        }
        
        public static string IBMDirectoryVersionAttribute {
            get {
                return ResourceManager.GetString("IBMDirectoryVersionAttribute", resourceCulture);
            }
        }
        
        public static string IsGlobalCatalogReadyAttribute {
            get {
                return ResourceManager.GetString("IsGlobalCatalogReadyAttribute", resourceCulture);
            }
        }
        
        public static string LastChangeNumberAttribute {
            get {
                return ResourceManager.GetString("LastChangeNumberAttribute", resourceCulture);
            }
        }
        
        public static string NamingContextsAttribute {
            get {
                return ResourceManager.GetString("NamingContextsAttribute", resourceCulture);
            }
        }
        
        public static string NoneAttribute {
            get {
                return ResourceManager.GetString("NoneAttribute", resourceCulture);
            }
        }
        
        public static string ObjectClassAttribute {
            get {
                return ResourceManager.GetString("ObjectClassAttribute", resourceCulture);
            }
        }
        
        public static string ObjectClassesAttribute {
            get {
                return ResourceManager.GetString("ObjectClassesAttribute", resourceCulture);
            }
        }
        
        public static string ObjectClassFilterTemplate {
            get {
                return ResourceManager.GetString("ObjectClassFilterTemplate", resourceCulture);
            }
        }
        
        public static string OrclDirectoryVersionAttribute {
            get {
                return ResourceManager.GetString("OrclDirectoryVersionAttribute", resourceCulture);
            }
        }
        
        public static string RDNParentDistinguishedNameTempalte {
            get {
                return ResourceManager.GetString("RDNParentDistinguishedNameTempalte", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeCollectiveProperty {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeCollectiveProperty", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeDescriptionProperty {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeDescriptionProperty", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeDirectoryOperationUsage {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeDirectoryOperationUsage", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeDistributedOperationUsage {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeDistributedOperationUsage", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeDsaOperationUsage {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeDsaOperationUsage", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeEqualityProperty {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeEqualityProperty", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeNameProperty {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeNameProperty", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeNoUserModificationProperty {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeNoUserModificationProperty", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeObsoleteProperty {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeObsoleteProperty", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeOrderingProperty {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeOrderingProperty", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeSingleValueProperty {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeSingleValueProperty", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeSubstringProperty {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeSubstringProperty", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeSuperProperty {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeSuperProperty", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeSyntaxProperty {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeSyntaxProperty", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeUsageProperty {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeUsageProperty", resourceCulture);
            }
        }
        
        public static string SchemaAttributeTypeUserApplicationsUsage {
            get {
                return ResourceManager.GetString("SchemaAttributeTypeUserApplicationsUsage", resourceCulture);
            }
        }
        
        public static string SchemaNamingContextAttribute {
            get {
                return ResourceManager.GetString("SchemaNamingContextAttribute", resourceCulture);
            }
        }
        
        public static string SchemaObjectTypeAbstractType {
            get {
                return ResourceManager.GetString("SchemaObjectTypeAbstractType", resourceCulture);
            }
        }
        
        public static string SchemaObjectTypeAuxilaryType {
            get {
                return ResourceManager.GetString("SchemaObjectTypeAuxilaryType", resourceCulture);
            }
        }
        
        public static string SchemaObjectTypeDescriptionProperty {
            get {
                return ResourceManager.GetString("SchemaObjectTypeDescriptionProperty", resourceCulture);
            }
        }
        
        public static string SchemaObjectTypeMayProperty {
            get {
                return ResourceManager.GetString("SchemaObjectTypeMayProperty", resourceCulture);
            }
        }
        
        public static string SchemaObjectTypeMustProperty {
            get {
                return ResourceManager.GetString("SchemaObjectTypeMustProperty", resourceCulture);
            }
        }
        
        public static string SchemaObjectTypeNameProperty {
            get {
                return ResourceManager.GetString("SchemaObjectTypeNameProperty", resourceCulture);
            }
        }
        
        public static string SchemaObjectTypeObsoleteProperty {
            get {
                return ResourceManager.GetString("SchemaObjectTypeObsoleteProperty", resourceCulture);
            }
        }
        
        public static string SchemaObjectTypeStructuralType {
            get {
                return ResourceManager.GetString("SchemaObjectTypeStructuralType", resourceCulture);
            }
        }
        
        public static string SchemaObjectTypeSuperProperty {
            get {
                return ResourceManager.GetString("SchemaObjectTypeSuperProperty", resourceCulture);
            }
        }
        
        public static string SchemaObjectTypeTypeProperty {
            get {
                return ResourceManager.GetString("SchemaObjectTypeTypeProperty", resourceCulture);
            }
        }
        
        public static string SubSchemaFilter {
            get {
                return ResourceManager.GetString("SubSchemaFilter", resourceCulture);
            }
        }
        
        public static string SubschemaSubentryAttribute {
            get {
                return ResourceManager.GetString("SubschemaSubentryAttribute", resourceCulture);
            }
        }
        
        public static string SupportedControlAttribute {
            get {
                return ResourceManager.GetString("SupportedControlAttribute", resourceCulture);
            }
        }
        
        public static string SupportedExtensionAttribute {
            get {
                return ResourceManager.GetString("SupportedExtensionAttribute", resourceCulture);
            }
        }
        
        public static string SupportedFeaturesAttribute {
            get {
                return ResourceManager.GetString("SupportedFeaturesAttribute", resourceCulture);
            }
        }
        
        public static string SupportedLdapVersionAttribute {
            get {
                return ResourceManager.GetString("SupportedLdapVersionAttribute", resourceCulture);
            }
        }
        
        public static string SupportedSASLMechanismsAttribute {
            get {
                return ResourceManager.GetString("SupportedSASLMechanismsAttribute", resourceCulture);
            }
        }
        
        public static string VendorNameAttribute {
            get {
                return ResourceManager.GetString("VendorNameAttribute", resourceCulture);
            }
        }
        
        public static string VendorVersionAttribute {
            get {
                return ResourceManager.GetString("VendorVersionAttribute", resourceCulture);
            }
        }
    }
}
