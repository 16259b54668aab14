extern alias sharepoint;

namespace Security.Tests.SharePoint
{
    using System.Linq;
    using sharepoint::Elmerio.Communicators;
    using sharepoint::Elmerio.Product.IdentityBroker;
    using Xunit;

    /// <summary>
    /// The account name rules every SharePoint profile job rests on (031 adapters): a profile name
    /// "scheme:DOMAIN\user" or "scheme:user@domain" and its distinguished name.
    /// </summary>
    public class SharePointAccountNameTests
    {
        [Fact]
        public void AccountNameBecomesUserDomainAndSchemeComponentsWithOnlyTheDomainRecased()
        {
            var distinguishedName = new AccountNameToDistinguishedNameAdapter(CaseChange.Lower).Transform(@"windows:CONTOSO\JSmith");

            // Username, DomainDnsName and SchemaType are the types CommonName, GivenName and Surname, written by those names.
            var components = distinguishedName.Components.Select(component => component.ToString());
            Assert.Equal(new[] { "CommonName=JSmith", "GivenName=contoso", "Surname=windows" }, components);
        }

        [Fact]
        public void InternetStyleProfileNameIsWrittenBackDomainFirst()
        {
            var profileName = new StringToUserProfileNameAdapter().Transform("windows:jsmith@contoso.example");

            Assert.Equal("contoso.example", profileName.AccountName.Domain);
            Assert.Equal(@"windows:contoso.example\jsmith", new UserProfileNameToStringAdapter().Transform(profileName));
        }
    }
}
