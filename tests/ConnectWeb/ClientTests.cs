namespace Security.Tests.ConnectWeb
{
    using System;
    using System.Threading.Tasks;
    using Elmerio.Connect.Web.Client;
    using Xunit;

    /// <summary>
    /// The API clients' error path: an operation the service refuses reaches the controllers as an <see cref="ApiException"/> with its status.
    /// </summary>
    [Collection("IdentityBrokerApi")]
    public class ClientTests
    {
        private readonly string _Api;

        public ClientTests(IdentityBrokerApiFixture fixture)
        {
            _Api = fixture.Address;
        }

        [Fact]
        public async Task ConnectorClientReportsUnknownConnectorAsApiException()
        {
            var exception = await Assert.ThrowsAsync<ApiException>(() => new ConnectorClient(_Api).GetConnectorAsync(Guid.NewGuid()));
            Assert.Equal(404, exception.StatusCode);
        }
    }
}
