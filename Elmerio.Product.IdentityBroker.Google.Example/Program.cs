/*
 * Command-line driver for the Google agent. It starts a GoogleSandbox in a work directory and
 * builds an agent configuration whose extended XML carries the Google settings. It then creates
 * the agent through GoogleAgentFactory, tests the connection, adds one user and lists the users
 * back. Sandbox and agent are both disposed by using blocks, the agent first.
 */
namespace Elmerio.Product.IdentityBroker.Google.Example
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Linq;

    using Elmerio.IdentityBroker;
    using Elmerio.IdentityBroker.Entity;
    using Elmerio.Product.IdentityBroker;
    using global::Google.Stubs;
    using ZenmeDor;
    using ZenmeDor.Value;

    /// <summary>
    /// The host's part for the Google agent: creates the agent through its factory with the
    /// configuration the factory asks for, and calls its jobs. Google's servers are the in-memory
    /// stand-in of stubs/Google, with its token server on 127.0.0.1.
    /// Usage: Elmerio.Product.IdentityBroker.Google.Example.exe [work directory].
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Without an argument, the work directory is google-agent-example under the system's
            // temporary path.
            string workDirectory = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "google-agent-example");
            using (GoogleSandbox sandbox = GoogleSandbox.Start(workDirectory))
            {
                // The key file path the sandbox returns goes into the configuration below,
                // together with GoogleSandbox.KeyPassword, and the same client id is given in both
                // places.
                string keyFile = sandbox.CreateServiceAccount("example-client-id");
                // Uses a new Guid on each run; the Google settings sit as attributes of one
                // element inside Extended, with names taken from GoogleAttributes.
                var configuration = new AgentConfiguration(Guid.NewGuid(), "Google", "Example Google agent", "The Google agent of the example domain",
                    new XElement("Extended",
                        new XElement(GoogleAttributes.ConfigurationElementName,
                            new XAttribute(GoogleAttributes.DomainAttributeName, "example.com"),
                            new XAttribute(GoogleAttributes.CustomerAttributeName, "my_customer"),
                            new XAttribute(GoogleAttributes.ClientIdAttributeName, "example-client-id"),
                            new XAttribute(GoogleAttributes.ServiceAccountNameAttributeName, "admin@example.com"),
                            new XAttribute(GoogleAttributes.KeyFileNameAttributeName, keyFile),
                            new XAttribute(GoogleAttributes.KeyPasswordAttributeName, GoogleSandbox.KeyPassword),
                            new XAttribute(GoogleAttributes.GoogleApplicationNameAttributeName, "Identity Broker example"))));

                var messageService = new NotificationMessageService();
                var factory = new GoogleAgentFactory(messageService, new IdentityBrokerBranding("Elmerio", "Elmerio Identity Broker"));
                // The factory returns a general component, which is cast here to IGoogleAgent; the
                // cast throws InvalidCastException for any other type.
                using (var agent = (IGoogleAgent)factory.CreateComponent(configuration))
                {
                    agent.TestConnection();
                    Console.WriteLine("TestConnection: the directory of " + agent.AgentInformation.Domain + " answers.");

                    // The user schema names three string fields, the same three that are set on
                    // the entity below.
                    var schema = new EntitySchema("user", new[]
                    {
                        new EntitySchemaFieldDefinition(GoogleUserFields.PrimaryEmailField.ValueName, ZenmeDor.ValueType.String, false, false),
                        new EntitySchemaFieldDefinition(GoogleUserFields.GivenNameField.ValueName, ZenmeDor.ValueType.String, false, false),
                        new EntitySchemaFieldDefinition(GoogleUserFields.FamilyNameField.ValueName, ZenmeDor.ValueType.String, false, false),
                    });
                    // The primary email field is the one passed when the entity is created; all
                    // three values are set afterwards.
                    var user = new ConnectorEntity(new[] { GoogleUserFields.PrimaryEmailField });
                    user.SetValue(GoogleUserFields.PrimaryEmailField, new StringValue("ada@example.com"));
                    user.SetValue(GoogleUserFields.GivenNameField, new StringValue("Ada"));
                    user.SetValue(GoogleUserFields.FamilyNameField, new StringValue("Lovelace"));
                    var results = new SaveEntityResults<IConnectorEntity, GroupedNameValueCollectionKey>();
                    // The results object collects the failures, and only their count is printed
                    // next.
                    agent.UserAdd(new IConnectorEntity[] { user }, schema, null, results);
                    Console.WriteLine("UserAdd: " + results.Failures.Count + " failed.");

                    // SelectMany flattens the pages, so every user on every page is printed by
                    // primary email.
                    foreach (IConnectorEntity read in agent.UserGetPages(schema, ListRequestType.Customer, null).SelectMany(page => page))
                    {
                        Console.WriteLine("UserGetPages: " + read.GetValue<StringValue>(GoogleUserFields.PrimaryEmailField).Value);
                    }
                }
            }

            // Always 0 when reached; an exception leaves Main before this point.
            return 0;
        }
    }
}
