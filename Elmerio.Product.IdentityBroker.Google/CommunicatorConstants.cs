/*
 * Holds the fixed strings, XML names and type sets that the Google connector's converters share,
 * so that the names one class writes match the names another reads back. The XName fields are the
 * element and attribute names used by the contact and user address adapters and factories in this
 * namespace. For example, the email adapter writes an Email element with address, label and rel
 * attributes, and the email factory reads those same names. The string templates carry {0}
 * placeholders for string.Format, and the two HashSet fields list the type values that are not the
 * custom type.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Product.IdentityBroker
{
    public static partial class CommunicatorConstants
    {
        public const string HashFunction = "SHA-1";

        /// <summary>
        /// One placeholder: string.Format with a value v gives "full?updated-min=v", and the value
        /// is inserted exactly as given, with no escaping.
        /// </summary>
        public const string DomainContactChangesUriQuery = "full?updated-min={0}";

        /// <summary>
        /// string.Format with an id gives "full/id", a relative path with no leading slash.
        /// </summary>
        public const string DomainContactContactSearchTemplate = "full/{0}";

        /// <summary>
        /// "*" is the HTTP wildcard entity tag. Sent as an ETag precondition, it matches whatever
        /// version the server holds, so no ETag comparison takes place.
        /// </summary>
        public const string BypassEtagVerification = "*";

        public const string CalendarResourceServiceAuthScope = "https://apps-apis.google.com/a/feeds/calendar/resource/";

        public const string ContactsServiceAuthScope = "http://www.google.com/m8/feeds/contacts/";

        public const string UserEmailSettingsAuthScope = "https://apps-apis.google.com/a/feeds/emailsettings/2.0/";

        /// <summary>
        /// A full header line rather than a bare value: string.Format with a token t gives
        /// "Authorization: Bearer t". ManualRequestAuthHeaderScheme below holds only the scheme
        /// word, for building the same header from separate scheme and token parts.
        /// </summary>
        public const string AuthHeaderTemplate = "Authorization: Bearer {0}";

        /// <summary>
        /// Also a complete header line in "Name: value" form.
        /// </summary>
        public const string GData3Version = "GData-Version: 3.0";

        /// <summary>
        /// Comma-separated field names with no spaces, in the form Google APIs take for a fields
        /// selector. A field left out of a list is absent from objects fetched with that list.
        /// </summary>
        public const string UsersLimitedFields = "creationTime,deletionTime,id,lastLoginTime,primaryEmail";

        public const string GroupsLimitedFields = "id,email";

        public const string OrgUnitsLimitedFields = "orgUnitPath";

        public const int BackoffAlgorithmRetries = 6;

        /// <summary>
        /// These reason strings are camelCase and match a reported reason only when the spelling
        /// and case are exact under ordinary string equality.
        /// </summary>
        public const string UserRateLimitExceeded = "userRateLimitExceeded";

        public const string RateLimitExceeded = "rateLimitExceeded";

        public const string QuotaExceeded = "quotaExceeded";

        public const string ServiceUnavailable = "serviceUnavailable";

        public const string GoogleEntityDoesNotExist = "EntityDoesNotExist";

        /// <summary>
        /// Held as text rather than a number, so it compares with a code read as a string, not with
        /// an integer.
        /// </summary>
        public const string GoogleDataEntityDoesNotExist = "1301";

        /// <summary>
        /// Member roles and member types are upper case, so ordinary string comparison with a
        /// lower-case value such as "owner" fails. The ACL roles further down are a separate,
        /// lower-case vocabulary.
        /// </summary>
        public const string GroupOwnerMembersRoleName = "OWNER";

        public const string GroupManagerMembersRoleName = "MANAGER";

        public const string GroupMemberMembersRoleName = "MEMBER";

        public const string GroupGroupMembersTypeName = "GROUP";

        public const string GroupUserMembersTypeName = "USER";

        /// <summary>
        /// string.Format with "abc" gives "CN=abc,OU=users". The OU part equals
        /// UserAdapterDnComponent, and the groups template likewise ends with
        /// GroupAdapterDnComponent.
        /// </summary>
        public const string GroupUsersHardcodedDnTemplate = "CN={0},OU=users";

        public const string GroupGroupsHardcodedDnTemplate = "CN={0},OU=groups";

        public const string UserAdapterDnComponent = "users";

        public const string GroupAdapterDnComponent = "groups";

        /// <summary>
        /// Of these five external ID types, only UserExternalIdCustomType is left out of
        /// UserExternalIdNonCustomTypes.
        /// </summary>
        public const string UserExternalIdAccountType = "account";

        public const string UserExternalIdCustomType = "custom";

        public const string UserExternalIdCustomerType = "customer";

        public const string UserExternalIdNetworkType = "network";

        public const string UserExternalIdOrganizationType = "organization";

        /// <summary>
        /// Strings convert implicitly to XName with no namespace, so every element and attribute
        /// built from these names is unqualified. PrimaryAttributeName is shared by the email and
        /// address converters, and LabelAttributeName by the email and external ID converters.
        /// </summary>
        public static readonly XName AddressElementName = "Address";

        public static readonly XName CountryAttributeName = "country";

        public static readonly XName CountryCodeAttributeName = "countryCode";

        public static readonly XName CustomTypeAttributeName = "customType";

        public static readonly XName ETagAttributeName = "eTag";

        public static readonly XName ExtendedAddressAttributeName = "extendedAddress";

        public static readonly XName FormattedAttributeName = "formatted";

        public static readonly XName LocalityAttributeName = "locality";

        public static readonly XName PoBoxAttributeName = "poBox";

        public static readonly XName PostalCodeAttributeName = "postalCode";

        public static readonly XName PrimaryAttributeName = "primary";

        public static readonly XName RegionAttributeName = "region";

        public static readonly XName SourceIsStructuredAttributeName = "sourceIsStructured";

        public static readonly XName StreetAddressAttributeName = "streetAddress";

        public static readonly XName TypeAttributeName = "type";

        /// <summary>
        /// The email adapter writes this element with the address, home, label, other, rel, work
        /// and primary attributes. The email factory reads back only address, label, rel and
        /// primary.
        /// </summary>
        public static readonly XName EmailElementName = "Email";

        public static readonly XName AddressAttributeName = "address";

        public static readonly XName HomeAttributeName = "home";

        public static readonly XName JobDescriptionAttributeName = "jobDescription";

        public static readonly XName LabelAttributeName = "label";

        /// <summary>
        /// "relation" is a separate attribute from "rel": external IDs use relation, while emails
        /// use rel.
        /// </summary>
        public static readonly XName RelationAttributeName = "relation";

        public static readonly XName OtherAttributeName = "other";

        public static readonly XName RelAttributeName = "rel";

        public static readonly XName UriAttributeName = "uri";

        public static readonly XName WorkAttributeName = "work";

        /// <summary>
        /// The IM address adapter renames the email adapter's Email element to this name.
        /// </summary>
        public static readonly XName IMAddressElementName = "IMAddress";

        /// <summary>
        /// The contact external ID adapter and factory both use this element with its label,
        /// relation and value attributes.
        /// </summary>
        public static readonly XName ExternalIdElementName = "ExternalId";

        public static readonly XName ValueAttributeName = "value";

        public static readonly XName ImElementName = "Im";

        public static readonly XName CustomProtocolAttributeName = "customProtocol";

        public static readonly XName ImAttributeName = "im";

        public static readonly XName ProtocolAttributeName = "protocol";

        public static readonly XName OrganizationElementName = "Organization";

        public static readonly XName CostCenterAttributeName = "costCenter";

        public static readonly XName DepartmentAttributeName = "department";

        public static readonly XName DescriptionAttributeName = "description";

        public static readonly XName DomainAttributeName = "domain";

        public static readonly XName LocationAttributeName = "location";

        public static readonly XName NameAttributeName = "name";

        public static readonly XName SymbolAttributeName = "symbol";

        public static readonly XName TitleAttributeName = "title";

        public static readonly XName PhoneElementName = "Phone";

        public static readonly XName RelationElementName = "Relation";

        public static readonly XName JotElementName = "Jot";

        public static readonly XName LanguageElementName = "Language";

        public static readonly XName CodeAttributeName = "code";

        public static readonly XName PostalAddressElementName = "PostalAddress";

        public static readonly XName MailClassAttributeName = "mailClass";

        public static readonly XName UsageAttributeName = "usage";

        public static readonly XName AgentAttributeName = "agent";

        public static readonly XName HousenameAttributeName = "housename";

        public static readonly XName StreetAttributeName = "street";

        public static readonly XName NeighborhoodAttributeName = "neighborhood";

        public static readonly XName CityAttributeName = "city";

        public static readonly XName SubregionAttributeName = "subregion";

        public static readonly XName PostcodeAttributeName = "postcode";

        public static readonly XName FormattedAddressAttributeName = "formattedAddress";

        public static readonly XName WebsiteElementName = "Website";

        public static readonly XName HrefAttributeName = "href";

        public static readonly XName AclElementName = "Acl";

        public static readonly XName IdAttributeName = "id";

        public static readonly XName KindAttributeName = "kind";

        public static readonly XName RoleAttributeName = "role";

        public static readonly XName ScopeTypeAttributeName = "scopeType";

        public static readonly XName ScopeValueAttributeName = "scopeValue";

        /// <summary>
        /// Built with the default string comparer, so membership is case-sensitive: "account" is
        /// found, "Account" is not. "custom" is not a member.
        /// </summary>
        public static readonly HashSet<string> UserExternalIdNonCustomTypes = new HashSet<string>{ UserExternalIdAccountType, UserExternalIdCustomerType, UserExternalIdNetworkType, UserExternalIdOrganizationType };

        public const string UserAddressesHomeType = "home";

        public const string UserOrganizationsWorkType = "work";

        public const string UserEmailCustomType = "custom";

        public const string UserEmailHomeType = "home";

        public const string UserEmailOtherType = "other";

        public const string UserEmailWorkType = "work";

        /// <summary>
        /// Three email types. As with external IDs, "custom" is left out of the set.
        /// </summary>
        public static readonly HashSet<string> UserEmailNonCustomTypes = new HashSet<string>{ UserEmailHomeType, UserEmailOtherType, UserEmailWorkType };

        public const string AclDefaultScopeType = "default";

        public const string AclUserScopeType = "user";

        public const string AclGroupScopeType = "group";

        public const string AclDomainScopeType = "domain";

        /// <summary>
        /// Roles are matched by exact spelling: "freeBusyReader" does not equal "freebusyreader"
        /// under ordinary comparison.
        /// </summary>
        public const string AclNoneRole = "none";

        public const string AclFreeBusyReaderRole = "freeBusyReader";

        public const string AclReaderRole = "reader";

        public const string AclWriterRole = "writer";

        public const string AclOwnerRole = "owner";

        /// <summary>
        /// These are short fragments, not full DNs. The DN templates above put "users" and "groups"
        /// in their OU parts, and those contain these fragments.
        /// </summary>
        public const string AclUserDnContains = "user";

        public const string AclGroupDnContains = "group";

        /// <summary>
        /// Unlike the XML names above, these SendAs names are plain strings. They convert
        /// implicitly wherever an XName is expected.
        /// </summary>
        public const string UserSendAsElementName = "SendAs";

        public const string UserSendAsNameAttributeName = "name";

        public const string UserSendAsAddressAttributeName = "address";

        public const string UserSendAsReplyToAttributeName = "replyTo";

        public const string UserDefaultReplyToAttributeName = "default";

        public const string OrgMutexName = "902341AD-36EC-4F6B-9E28-2362DFCA8CE7";

        /// <summary>
        /// Only the scheme word, unlike AuthHeaderTemplate, which is a whole header line.
        /// </summary>
        public const string ManualRequestAuthHeaderScheme = "Bearer";

        public const string ManualRequestContentType = "application/json";

        /// <summary>
        /// The one placeholder sits at the end of the path, and string.Format inserts the argument
        /// as given, with no URL escaping.
        /// </summary>
        public const string ManualUserUpdateRequestURLTemplate = "https://www.googleapis.com/admin/directory/v1/users/{0}";

        /// <summary>
        /// A body text whose only property is externalIds, set to null, with single quotes around
        /// the name.
        /// </summary>
        public const string ManualUserExternalIdNullJson = "{'externalIds': null}";
    }
}
