extern alias sharepoint;

namespace Security.Tests.SharePoint
{
    using System.Linq;
    using sharepoint::Elmerio.Communicators;
    using sharepoint::Elmerio.Product.IdentityBroker;
    using Xunit;

    /// <summary>
    /// The account names the connector tests don't reach (031's AccountNameToDistinguishedNameAdapter, which
    /// turns the names SharePoint returns into distinguished names): a scheme, a recased domain, "user@domain".
    /// </summary>
    public class SharePointAccountNameTests
    {
        [Theory]
        [InlineData(@"windows:CONTOSO\JSmith", "CommonName=JSmith", "GivenName=contoso")]
        [InlineData("windows:jsmith@Contoso.Example", "CommonName=jsmith", "GivenName=contoso.example")]
        public void AccountNameBecomesUserDomainAndSchemeComponentsWithOnlyTheDomainRecased(string accountName, string user, string domain)
        {
            var distinguishedName = new AccountNameToDistinguishedNameAdapter(CaseChange.Lower).Transform(accountName);

            // Username, DomainDnsName and SchemaType are the types CommonName, GivenName and Surname, written by those names.
            var components = distinguishedName.Components.Select(component => component.ToString());
            Assert.Equal(new[] { user, domain, "Surname=windows" }, components);
        }
    }
}
