// Stand-in for Google.Apis.Admin.Directory.directory_v1.Data (package
// Google.Apis.Admin.Directory.directory_v1, not served here): the data types the Google agent reads
// and writes, with the members it uses.
namespace Google.Apis.Admin.Directory.directory_v1.Data
{
    using System;
    using System.Collections.Generic;

    /// <summary>A domain user.</summary>
    public class User
    {
        /// <summary>
        /// Like every type in this file, User holds only some of the library's members, and its
        /// properties are neither virtual nor marked with the JSON property-name attributes that
        /// the library's generated classes carry.
        /// </summary>
        public IList<UserAddress> Addresses { get; set; }
        public bool? AgreedToTerms { get; set; }
        public IList<string> Aliases { get; set; }
        public bool? ChangePasswordAtNextLogin { get; set; }
        public DateTime? CreationTime { get; set; }
        public string CustomerId { get; set; }
        public DateTime? DeletionTime { get; set; }
        public IList<UserEmail> Emails { get; set; }
        public string ETag { get; set; }
        public IList<UserExternalId> ExternalIds { get; set; }
        public string HashFunction { get; set; }
        public string Id { get; set; }
        public IList<UserIm> Ims { get; set; }
        public bool? IncludeInGlobalAddressList { get; set; }
        public bool? IpWhitelisted { get; set; }
        public bool? IsAdmin { get; set; }
        public bool? IsDelegatedAdmin { get; set; }
        public bool? IsMailboxSetup { get; set; }
        public string Kind { get; set; }
        public DateTime? LastLoginTime { get; set; }
        public UserName Name { get; set; }
        public IList<string> NonEditableAliases { get; set; }
        public IList<UserOrganization> Organizations { get; set; }
        public string OrgUnitPath { get; set; }
        public string Password { get; set; }
        public IList<UserPhone> Phones { get; set; }
        public string PrimaryEmail { get; set; }
        public IList<UserRelation> Relations { get; set; }
        public bool? Suspended { get; set; }
        public string SuspensionReason { get; set; }
        public string ThumbnailPhotoUrl { get; set; }
    }

    /// <summary>A user's name.</summary>
    public class UserName
    {
        public string FamilyName { get; set; }
        public string FullName { get; set; }
        public string GivenName { get; set; }
    }

    /// <summary>One of a user's addresses.</summary>
    public class UserAddress
    {
        public string ETag { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string CustomType { get; set; }
        public string ExtendedAddress { get; set; }
        public string Formatted { get; set; }
        public string Locality { get; set; }
        public string PoBox { get; set; }
        public string PostalCode { get; set; }
        public bool? Primary { get; set; }
        public string Region { get; set; }
        public bool? SourceIsStructured { get; set; }
        public string StreetAddress { get; set; }
        public string Type { get; set; }
    }

    /// <summary>One of a user's email addresses.</summary>
    public class UserEmail
    {
        public string ETag { get; set; }
        public string Address { get; set; }
        public string CustomType { get; set; }
        public bool? Primary { get; set; }
        public string Type { get; set; }
    }

    /// <summary>One of a user's external ids.</summary>
    public class UserExternalId
    {
        public string ETag { get; set; }
        public string CustomType { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }

    /// <summary>One of a user's instant-messaging addresses.</summary>
    public class UserIm
    {
        public string ETag { get; set; }
        public string CustomProtocol { get; set; }
        public string CustomType { get; set; }
        public string Im { get; set; }
        public bool? Primary { get; set; }
        public string Protocol { get; set; }
        public string Type { get; set; }
    }

    /// <summary>One of a user's organizations.</summary>
    public class UserOrganization
    {
        public string ETag { get; set; }
        public string CostCenter { get; set; }
        public string CustomType { get; set; }
        public string Department { get; set; }
        public string Description { get; set; }
        public string Domain { get; set; }
        public string Location { get; set; }
        public string Name { get; set; }
        public bool? Primary { get; set; }
        public string Symbol { get; set; }
        public string Title { get; set; }
        public string Type { get; set; }
    }

    /// <summary>One of a user's phone numbers.</summary>
    public class UserPhone
    {
        public string ETag { get; set; }
        public string CustomType { get; set; }
        public bool? Primary { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }

    /// <summary>One of a user's relations.</summary>
    public class UserRelation
    {
        public string ETag { get; set; }
        public string CustomType { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }

    /// <summary>The body of a make-admin request.</summary>
    public class UserMakeAdmin
    {
        public bool? Status { get; set; }
    }

    /// <summary>One page of users.</summary>
    public class Users
    {
        public string NextPageToken { get; set; }
        /// <summary>
        /// An array here, where the library types this property as IList&lt;User&gt;, as the other
        /// page types in this file still do.
        /// </summary>
        public User[] UsersValue { get; set; }
    }

    /// <summary>An alias of a user or group.</summary>
    public class Alias
    {
        public string AliasValue { get; set; }
        public string ETag { get; set; }
        public string Id { get; set; }
        public string Kind { get; set; }
        public string PrimaryEmail { get; set; }
    }

    /// <summary>A group.</summary>
    public class Group
    {
        public bool? AdminCreated { get; set; }
        public IList<string> Aliases { get; set; }
        public string Description { get; set; }
        public long? DirectMembersCount { get; set; }
        public string Email { get; set; }
        public string ETag { get; set; }
        public string Id { get; set; }
        public string Kind { get; set; }
        public string Name { get; set; }
        public IList<string> NonEditableAliases { get; set; }
    }

    /// <summary>One page of groups.</summary>
    public class Groups
    {
        public IList<Group> GroupsValue { get; set; }
        public string NextPageToken { get; set; }
    }

    /// <summary>A member of a group.</summary>
    public class Member
    {
        public string Email { get; set; }
        public string ETag { get; set; }
        public string Id { get; set; }
        public string Kind { get; set; }
        public string Role { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
    }

    /// <summary>One page of group members.</summary>
    public class Members
    {
        public IList<Member> MembersValue { get; set; }
        public string NextPageToken { get; set; }
    }

    /// <summary>An organization unit.</summary>
    public class OrgUnit
    {
        public bool? BlockInheritance { get; set; }
        public string Description { get; set; }
        public string ETag { get; set; }
        public string Kind { get; set; }
        public string Name { get; set; }
        public string OrgUnitId { get; set; }
        public string OrgUnitPath { get; set; }
        public string ParentOrgUnitId { get; set; }
        public string ParentOrgUnitPath { get; set; }
    }

    /// <summary>The organization units under a path.</summary>
    public class OrgUnits
    {
        public string ETag { get; set; }
        public IList<OrgUnit> OrganizationUnits { get; set; }
    }

    /// <summary>A calendar resource (a room or piece of equipment).</summary>
    public class CalendarResource
    {
        public string ETags { get; set; }
        public string Kind { get; set; }
        public string ResourceDescription { get; set; }
        public string ResourceEmail { get; set; }
        public string ResourceId { get; set; }
        public string ResourceName { get; set; }
        public string ResourceType { get; set; }
    }

    /// <summary>One page of calendar resources.</summary>
    public class CalendarResources
    {
        public string ETag { get; set; }
        public IList<CalendarResource> Items { get; set; }
        public string NextPageToken { get; set; }
    }
}
