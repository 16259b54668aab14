namespace Elmerio.Product.IdentityBroker
{
    using ZenmeDor;

    /// <summary>
    /// The keys of the fields of a domain shared contact.
    /// </summary>
    public static class GoogleDomainContactFields
    {
        /// <summary>The field AdditionalName.</summary>
        public static readonly GroupedNameValueCollectionKey AdditionalNameField = new GroupedNameValueCollectionKey("AdditionalName");

        /// <summary>The field AdditionalNamePhonetics.</summary>
        public static readonly GroupedNameValueCollectionKey AdditionalNamePhoneticsField = new GroupedNameValueCollectionKey("AdditionalNamePhonetics");

        /// <summary>The field BillingInformation.</summary>
        public static readonly GroupedNameValueCollectionKey BillingInformationField = new GroupedNameValueCollectionKey("BillingInformation");

        /// <summary>The field Birthday.</summary>
        public static readonly GroupedNameValueCollectionKey BirthdayField = new GroupedNameValueCollectionKey("Birthday");

        /// <summary>The field ContactId.</summary>
        public static readonly GroupedNameValueCollectionKey ContactIdField = new GroupedNameValueCollectionKey("ContactId");

        /// <summary>The field Deleted.</summary>
        public static readonly GroupedNameValueCollectionKey DeletedField = new GroupedNameValueCollectionKey("Deleted");

        /// <summary>The field DirectoryServer.</summary>
        public static readonly GroupedNameValueCollectionKey DirectoryServerField = new GroupedNameValueCollectionKey("DirectoryServer");

        /// <summary>The field Emails.</summary>
        public static readonly GroupedNameValueCollectionKey EmailsField = new GroupedNameValueCollectionKey("Emails");

        /// <summary>The field ExternalIds.</summary>
        public static readonly GroupedNameValueCollectionKey ExternalIdsField = new GroupedNameValueCollectionKey("ExternalIds");

        /// <summary>The field FamilyName.</summary>
        public static readonly GroupedNameValueCollectionKey FamilyNameField = new GroupedNameValueCollectionKey("FamilyName");

        /// <summary>The field FamilyNamePhonetics.</summary>
        public static readonly GroupedNameValueCollectionKey FamilyNamePhoneticsField = new GroupedNameValueCollectionKey("FamilyNamePhonetics");

        /// <summary>The field Address of the FlattenedPrimaryEmail group.</summary>
        public static readonly GroupedNameValueCollectionKey FlattenedPrimaryEmailAddressField = new GroupedNameValueCollectionKey("FlattenedPrimaryEmail", "Address");

        /// <summary>The field Label of the FlattenedPrimaryEmail group.</summary>
        public static readonly GroupedNameValueCollectionKey FlattenedPrimaryEmailLabelField = new GroupedNameValueCollectionKey("FlattenedPrimaryEmail", "Label");

        /// <summary>The field Rel of the FlattenedPrimaryEmail group.</summary>
        public static readonly GroupedNameValueCollectionKey FlattenedPrimaryEmailRelField = new GroupedNameValueCollectionKey("FlattenedPrimaryEmail", "Rel");

        /// <summary>The field Department of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey FlattenedPrimaryOrganizationDepartmentField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Department");

        /// <summary>The field JobDescription of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey FlattenedPrimaryOrganizationJobDescriptionField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "JobDescription");

        /// <summary>The field Label of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey FlattenedPrimaryOrganizationLabelField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Label");

        /// <summary>The field Rel of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey FlattenedPrimaryOrganizationRelField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Rel");

        /// <summary>The field Symbol of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey FlattenedPrimaryOrganizationSymbolField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Symbol");

        /// <summary>The field Title of the FlattenedPrimaryOrganization group.</summary>
        public static readonly GroupedNameValueCollectionKey FlattenedPrimaryOrganizationTitleField = new GroupedNameValueCollectionKey("FlattenedPrimaryOrganization", "Title");

        /// <summary>The field FullName.</summary>
        public static readonly GroupedNameValueCollectionKey FullNameField = new GroupedNameValueCollectionKey("FullName");

        /// <summary>The field GivenName.</summary>
        public static readonly GroupedNameValueCollectionKey GivenNameField = new GroupedNameValueCollectionKey("GivenName");

        /// <summary>The field GivenNamePhonetics.</summary>
        public static readonly GroupedNameValueCollectionKey GivenNamePhoneticsField = new GroupedNameValueCollectionKey("GivenNamePhonetics");

        /// <summary>The field GroupMembership.</summary>
        public static readonly GroupedNameValueCollectionKey GroupMembershipField = new GroupedNameValueCollectionKey("GroupMembership");

        /// <summary>The field Hobbies.</summary>
        public static readonly GroupedNameValueCollectionKey HobbiesField = new GroupedNameValueCollectionKey("Hobbies");

        /// <summary>The field IMs.</summary>
        public static readonly GroupedNameValueCollectionKey IMsField = new GroupedNameValueCollectionKey("IMs");

        /// <summary>The field Id.</summary>
        public static readonly GroupedNameValueCollectionKey IdField = new GroupedNameValueCollectionKey("Id");

        /// <summary>The field Initials.</summary>
        public static readonly GroupedNameValueCollectionKey InitialsField = new GroupedNameValueCollectionKey("Initials");

        /// <summary>The field Jots.</summary>
        public static readonly GroupedNameValueCollectionKey JotsField = new GroupedNameValueCollectionKey("Jots");

        /// <summary>The field Languages.</summary>
        public static readonly GroupedNameValueCollectionKey LanguagesField = new GroupedNameValueCollectionKey("Languages");

        /// <summary>The field Location.</summary>
        public static readonly GroupedNameValueCollectionKey LocationField = new GroupedNameValueCollectionKey("Location");

        /// <summary>The field MaidenName.</summary>
        public static readonly GroupedNameValueCollectionKey MaidenNameField = new GroupedNameValueCollectionKey("MaidenName");

        /// <summary>The field Mileage.</summary>
        public static readonly GroupedNameValueCollectionKey MileageField = new GroupedNameValueCollectionKey("Mileage");

        /// <summary>The field NamePrefix.</summary>
        public static readonly GroupedNameValueCollectionKey NamePrefixField = new GroupedNameValueCollectionKey("NamePrefix");

        /// <summary>The field NameSuffix.</summary>
        public static readonly GroupedNameValueCollectionKey NameSuffixField = new GroupedNameValueCollectionKey("NameSuffix");

        /// <summary>The field Nickname.</summary>
        public static readonly GroupedNameValueCollectionKey NicknameField = new GroupedNameValueCollectionKey("Nickname");

        /// <summary>The field Occupation.</summary>
        public static readonly GroupedNameValueCollectionKey OccupationField = new GroupedNameValueCollectionKey("Occupation");

        /// <summary>The field Organizations.</summary>
        public static readonly GroupedNameValueCollectionKey OrganizationsField = new GroupedNameValueCollectionKey("Organizations");

        /// <summary>The field Phonenumbers.</summary>
        public static readonly GroupedNameValueCollectionKey PhonenumbersField = new GroupedNameValueCollectionKey("Phonenumbers");

        /// <summary>The field PhotoEtag.</summary>
        public static readonly GroupedNameValueCollectionKey PhotoEtagField = new GroupedNameValueCollectionKey("PhotoEtag");

        /// <summary>The field PhotoUri.</summary>
        public static readonly GroupedNameValueCollectionKey PhotoUriField = new GroupedNameValueCollectionKey("PhotoUri");

        /// <summary>The field PostalAddresses.</summary>
        public static readonly GroupedNameValueCollectionKey PostalAddressesField = new GroupedNameValueCollectionKey("PostalAddresses");

        /// <summary>The field PrimaryEmail.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryEmailField = new GroupedNameValueCollectionKey("PrimaryEmail");

        /// <summary>The field PrimaryIMAddress.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryIMAddressField = new GroupedNameValueCollectionKey("PrimaryIMAddress");

        /// <summary>The field PrimaryOrganization.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryOrganizationField = new GroupedNameValueCollectionKey("PrimaryOrganization");

        /// <summary>The field PrimaryPhonenumber.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryPhonenumberField = new GroupedNameValueCollectionKey("PrimaryPhonenumber");

        /// <summary>The field PrimaryPostalAddress.</summary>
        public static readonly GroupedNameValueCollectionKey PrimaryPostalAddressField = new GroupedNameValueCollectionKey("PrimaryPostalAddress");

        /// <summary>The field Priority.</summary>
        public static readonly GroupedNameValueCollectionKey PriorityField = new GroupedNameValueCollectionKey("Priority");

        /// <summary>The field Relations.</summary>
        public static readonly GroupedNameValueCollectionKey RelationsField = new GroupedNameValueCollectionKey("Relations");

        /// <summary>The field Sensitivity.</summary>
        public static readonly GroupedNameValueCollectionKey SensitivityField = new GroupedNameValueCollectionKey("Sensitivity");

        /// <summary>The field ShortName.</summary>
        public static readonly GroupedNameValueCollectionKey ShortNameField = new GroupedNameValueCollectionKey("ShortName");

        /// <summary>The field Subject.</summary>
        public static readonly GroupedNameValueCollectionKey SubjectField = new GroupedNameValueCollectionKey("Subject");

        /// <summary>The field Websites.</summary>
        public static readonly GroupedNameValueCollectionKey WebsitesField = new GroupedNameValueCollectionKey("Websites");
    }
}
