using Xunit;

namespace Security.Tests.EventBrokerWeb
{
    /// <summary>
    /// Without the service, a screen's call fails with the exception that the controllers'
    /// HandleError attribute turns into the ServiceUnavailable page.
    /// </summary>
    public class ServiceUnavailableTests
    {
        [Fact]
        public void ScreenWithoutTheServiceFailsAsEndpointNotFound()
        {
            using (var web = new WebDomain("http://localhost:9/EventBroker/EventBrokerManagementStudio.svc"))
            {
                Assert.Equal("System.ServiceModel.EndpointNotFoundException", web.Create<WebJobs>().HomeWithoutService());
            }
        }
    }
}
