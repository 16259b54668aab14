namespace Security.Tests.SharePoint
{
    using System.Linq;
    using Elmerio.Communicators;
    using Elmerio.Product.IdentityBroker;
    using Xunit;
    using ZenmeDor.IO;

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

            var components = distinguishedName.Components.Cast<IDistinguishedNameComponent>().Select(component => component.AttributeType + "=" + component.AttributeValue);
            Assert.Equal(new[] { "Username=JSmith", "DomainDnsName=contoso", "SchemaType=windows" }, components);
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
