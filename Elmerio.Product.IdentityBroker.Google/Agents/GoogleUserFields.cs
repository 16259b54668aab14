namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The keys of the fields of a Google user.
    /// </summary>
    public static class GoogleUserFields
    {
        /// <summary>The field Addresses.</summary>
        public static readonly GroupedNameValueCollectionKey AddressesField = new GroupedNameValueCollectionKey("Addresses");

        /// <summary>The field AgreedToTerms.</summary>
        public static readonly GroupedNameValueCollectionKey AgreedToTermsField = new GroupedNameValueCollectionKey("AgreedToTerms");

        /// <summary>The field Aliases.</summary>
        public static readonly GroupedNameValueCollectionKey AliasesField = new GroupedNameValueCollectionKey("Aliases");

        /// <summary>The field ChangePasswordAtNextLogin.</summary>
        public static readonly GroupedNameValueCollectionKey ChangePasswordAtNextLoginField = new GroupedNameValueCollectionKey("ChangePasswordAtNextLogin");

        /// <summary>The field CreationTime.</summary>
        public static readonly GroupedNameValueCollectionKey CreationTimeField = new GroupedNameValueCollectionKey("CreationTime");

        /// <summary>The field CustomerId.</summary>
        public static readonly GroupedNameValueCollectionKey CustomerIdField = new GroupedNameValueCollectionKey("CustomerId");

        /// <summary>The field DeletionTime.</summary>
        public static readonly GroupedNameValueCollectionKey DeletionTimeField = new GroupedNameValueCollectionKey("DeletionTime");

        /// <summary>The field Emails.</summary>
        public static readonly GroupedNameValueCollectionKey EmailsField = new GroupedNameValueCollectionKey("Emails");

        /// <summary>The field ExternalIds.</summary>
        public static readonly GroupedNameValueCollectionKey ExternalIdsField = new GroupedNameValueCollectionKey("ExternalIds");

        /// <summary>The field FamilyName.</summary>
        public static readonly GroupedNameValueCollectionKey FamilyNameField = new GroupedNameValueCollectionKey("FamilyName");

        /// <summary>The field FullName.</summary>
        public static readonly GroupedNameValueCollectionKey FullNameField = new GroupedNameValueCollectionKey("FullName");

        /// <summary>The field GivenName.</summary>
        public static readonly GroupedNameValueCollectionKey GivenNameField = new GroupedNameValueCollectionKey("GivenName");

        /// <summary>The field Ims.</summary>
        public static readonly GroupedNameValueCollectionKey ImsField = new GroupedNameValueCollectionKey("Ims");

        /// <summary>The field IncludeInGlobalAddressList.</summary>
        public static readonly GroupedNameValueCollectionKey IncludeInGlobalAddressListField = new GroupedNameValueCollectionKey("IncludeInGlobalAddressList");

        /// <summary>The field IpWhitelisted.</summary>
        public static readonly GroupedNameValueCollectionKey IpWhitelistedField = new GroupedNameValueCollectionKey("IpWhitelisted");

        /// <summary>The field IsAdmin.</summary>
        public static readonly GroupedNameValueCollectionKey IsAdminField = new GroupedNameValueCollectionKey("IsAdmin");

        /// <summary>The field IsDelegatedAdmin.</summary>
        public static readonly GroupedNameValueCollectionKey IsDelegatedAdminField = new GroupedNameValueCollectionKey("IsDelegatedAdmin");

        /// <summary>The field IsMailboxSetup.</summary>
        public static readonly GroupedNameValueCollectionKey IsMailboxSetupField = new GroupedNameValueCollectionKey("IsMailboxSetup");

        /// <summary>The field Key.</summary>
        public static readonly GroupedNameValueCollectionKey KeyField = new GroupedNameValueCollectionKey("Key");

        /// <summary>The field LastLoginTime.</summary>
        public static readonly GroupedNameValueCollectionKey LastLoginTimeField = new GroupedNameValueCollectionKey("LastLoginTime");

        /// <summary>The field NonEditableAliases.</summary>
        public static readonly GroupedNameValueCollectionKey NonEditableAliasesField = new GroupedNameValueCollectionKey("NonEditableAliases");

        /// <summary>The field OrgUnitPath.</summary>
        public static readonly GroupedNameValueCollectionKey OrgUnitPathField = new GroupedNameValueCollectionKey("OrgUnitPath");

        /// <summary>The field Organizations.</summary>
        public static readonly GroupedNameValueCollectionKey OrganizationsField = new GroupedNameValueCollectionKey("Organizations");

        /// <summary>The field Password.</summary>
        public static readonly GroupedNameValueCollectionKey Password = new GroupedNameValueCollectionKey("Password");

        /// <summary>The field Phones.</summary>
        public static readonly GroupedNameValueCollectionKey PhonesField = new GroupedNameValueCollectionKey("Phones");

        /// <summary>The field PrimaryEmail.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryEmailField = new GroupedNameValueCollectionKey("PrimaryEmail");

        /// <summary>The field CostCenter of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryOrganizationCostCenterField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "CostCenter");

        /// <summary>The field CustomType of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryOrganizationCustomTypeField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "CustomType");

        /// <summary>The field Department of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryOrganizationDepartmentField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Department");

        /// <summary>The field Description of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryOrganizationDescriptionField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Description");

        /// <summary>The field Domain of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryOrganizationDomainField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Domain");

        /// <summary>The field Location of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryOrganizationLocationField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Location");

        /// <summary>The field Name of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryOrganizationNameField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Name");

        /// <summary>The field Symbol of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryOrganizationSymbolField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Symbol");

        /// <summary>The field Title of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryOrganizationTitleField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Title");

        /// <summary>The field Type of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryOrganizationTypeField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Type");

        /// <summary>The field Relations.</summary>
        public static readonly GroupedNameValueCollectionKey RelationsField = new GroupedNameValueCollectionKey("Relations");

        /// <summary>The field Suspended.</summary>
        public static readonly GroupedNameValueCollectionKey SuspendedField = new GroupedNameValueCollectionKey("Suspended");

        /// <summary>The field SuspensionReason.</summary>
        public static readonly GroupedNameValueCollectionKey SuspensionReasonField = new GroupedNameValueCollectionKey("SuspensionReason");

        /// <summary>The field ThumbnailPhotoUrl.</summary>
        public static readonly GroupedNameValueCollectionKey ThumbnailPhotoUrlField = new GroupedNameValueCollectionKey("ThumbnailPhotoUrl");
    }
}
