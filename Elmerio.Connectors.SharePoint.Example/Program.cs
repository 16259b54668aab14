/*
 * Drives two jobs end to end through the example host. The list job seeds a list, makes an agent
 * and a list connector, adds one item and reads every item back. The profile job does the same for
 * user profiles against a profile service hosted for the length of a using block. Failures from
 * both saves gather in one HostResults, and the exit code is 0 only when none were reported.
 */
namespace Elmerio.Connectors.SharePoint.Example
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    using Elmerio.Communicators;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ZenmeDor.Value;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// The host's part for the SharePoint connectors: loads SharePointConnectorPlugInFactory into the
    /// engines of <see cref="SharePointHost"/>, makes agents and connectors through the factories it
    /// registers, and runs a list job and a SharePoint 2010 user profile job. SharePoint is the in-memory
    /// stand-in of stubs/SharePoint, its profile services hosted on 127.0.0.1.
    /// Usage: Elmerio.Connectors.SharePoint.Example.exe [port].
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Only the port can be changed from the command line; the host is always the loopback
            // address.
            string url = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "18750");
            var host = new SharePointHost();

            // Seeds the site with a Contacts list with a Title text field; the name must match the
            // listName the connector is configured with below.
            SharePointSite.For(url).Lists["Contacts"] = new SharePointList("Contacts").AddField("Title", "Text");
            var mossAgent = host.AddAgent("Elmerio.Agents.Moss2007", new XElement("extended", new XAttribute("uri", url + "/")));
            // The list connector gets the MOSS 2007 agent under the name MOSS2007 and uses ID as
            // its schema key.
            var list = host.CreateConnector("Elmerio.Connectors.SharePoint.List", new HostSchema("ID", new HostField("ID", ValueType.Integer), new HostField("Title", ValueType.String)),
                new XElement("extended", new XAttribute("listName", "Contacts")), new Dictionary<string, Guid> { { "MOSS2007", mossAgent } }, Guid.NewGuid());
            // The new item sets only Title, leaving ID unset.
            var item = new ConnectorEntity();
            item.SetValue("Title", new StringValue("Ada Lovelace"));
            var results = new HostResults();
            list.AddEntities(new IConnectorEntity[] { item }, results);
            // A fresh stored-value collection and no cancellation are passed, and each item read
            // is printed with its ID and Title.
            foreach (var read in list.GetAllEntities(new StoredValueCollection(), System.Threading.CancellationToken.None))
            {
                Console.WriteLine("List item " + read.GetValue<IntegerValue>("ID").Value + ": " + read.GetValue<StringValue>("Title").Value);
            }

            // The profile service exists only inside this block, so the second agent and connector
            // are made and used before it is disposed.
            using (var service = new SharePointServiceHost(url + "/sp"))
            {
                var wcfAgent = host.AddAgent("Elmerio.Agents.SharepointWCF", new XElement("extended", new XAttribute("endpointAddress", service.UserProfileAddress)));
                var profiles = host.CreateConnector("Elmerio.Connectors.SharePoint2010.User", new HostSchema("AccountName", new HostField("AccountName", ValueType.String)),
                    new XElement("extended"), new Dictionary<string, Guid> { { "SharepointWCF", wcfAgent } }, Guid.NewGuid());
                var profile = new ConnectorEntity();
                // The verbatim string keeps the backslash between domain and account name.
                profile.SetValue("AccountName", new StringValue(@"CONTOSO\ada"));
                profiles.AddEntities(new IConnectorEntity[] { profile }, results);
                foreach (var read in profiles.GetAllEntities(new StoredValueCollection(), System.Threading.CancellationToken.None))
                {
                    Console.WriteLine("User profile: " + read.GetValue<StringValue>("AccountName").Value);
                }
            }

            // Failures from the list job and the profile job are counted together.
            Console.WriteLine(results.Failures.Count + " failed.");
            return results.Failures.Count == 0 ? 0 : 1;
        }
    }
}
