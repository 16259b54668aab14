/*
 * Exercises the OpenLDAP agent against the slapd shared by the SlapdCollection. One test runs a
 * change-check plus commit list that must run once per change to an entry and hold back when
 * nothing has changed. The other binds with a right and a wrong password. Each test instance makes
 * its own organizational unit and entries through a connection bound by the fixture, then reads
 * back modifyTimestamp to compare it with the watermark the commit stored. The list runs through
 * OperationListRun, whose StoredValues carry that watermark from one Run to the next.
 */
using System;
using System.Threading;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;
using Security.Tests.Ldap;
using Xunit;
using ZenmeDor;
using IdB = Elmerio.Product.IdentityBroker;

namespace Security.Tests.EventBrokerPlugIns
{
    /// <summary>
    /// The OpenLDAP agent and plug-ins against the private slapd, on entries each test makes below an OU of its own.
    /// </summary>
    [Collection(SlapdCollection.Name)]
    public class OpenLDAPTests
    {
        private readonly SlapdFixture _Slapd;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets a fresh 32-hex-digit OU
        /// name and never sees another test's entries.
        /// </summary>
        private readonly string _Unit = "ou=" + Guid.NewGuid().ToString("N") + "," + SlapdFixture.People;

        public OpenLDAPTests(SlapdFixture slapd)
        {
            _Slapd = slapd;
        }

        [SlapdFact]
        public void OpenLDAPChangesRunsTheListOnceForEachChangeAndOpenLDAPCommitMovesThePendingTimestamp()
        {
            var agentId = Guid.NewGuid();
            var run = new OperationListRun();
            // The agent is registered under agentId so that the check operation, which names the
            // same id, receives it from the run's repository.
            run.Agents.Add(agentId, new OpenLDAPAgent("127.0.0.1:" + _Slapd.Port, SlapdFixture.AdminDN, SlapdFixture.AdminPassword, System.DirectoryServices.Protocols.AuthType.Basic, null));
            var check = OperationListRun.Check("OpenLDAPChanges", new XElement("OpenLDAPChanges", new XAttribute("distinguishedName", _Unit), new XAttribute("ldapFilter", "(objectClass=person)"), new XAttribute("searchScope", "Subtree")), agentId);
            var commit = OperationListRun.Operation("OpenLDAPCommit", null);
            var commitId = (Guid)commit.Attribute("id");
            // The commit stores the committed modifyTimestamp under the list's id and
            // "LDAPModified". The key is tied to run.ListId, which stays the same across every run
            // in this test.
            var committed = new GroupedNameValueCollectionKey(run.ListId.ToString(), "LDAPModified");

            using (var connection = _Slapd.Bind())
            {
                connection.SendRequest(new IdB.AddRequest(_Unit, new IdB.LdapAttribute("objectClass", "organizationalUnit")));
                connection.SendRequest(new IdB.AddRequest("cn=alice," + _Unit, new IdB.LdapAttribute("objectClass", "person"), new IdB.LdapAttribute("cn", "alice"), new IdB.LdapAttribute("sn", "A")));

                // There are three rounds. The first sees the freshly added entry, and the next two
                // each see one sn change made at the end of the round before. The null value ends
                // the last round without a change.
                foreach (var change in new[] { "B", "C", null })
                {
                    // The first run of a round must find the pending change and let the commit
                    // finish, which stores the entry's current modifyTimestamp.
                    run.Run(check, commit);
                    Assert.Contains(commitId, run.Finished);
                    Assert.Equal(ModifyTimestamp(connection, "cn=alice," + _Unit), run.StoredValues.GetValueOrDefault<string>(committed));

                    // This run comes straight after the last one, with nothing changed since the
                    // stored timestamp. The check must therefore hold the list back: the commit
                    // does not finish and no fault is raised.
                    run.Run(check, commit);
                    Assert.DoesNotContain(commitId, run.Finished);
                    Assert.Empty(run.Faults);

                    if (change != null)
                    {
                        // modifyTimestamp counts whole seconds: the change is made in a later second than the last one.
                        Thread.Sleep(1100);
                        connection.SendRequest(new IdB.ModifyRequest("cn=alice," + _Unit, new IdB.LdapAttributeChange(IdB.LdapAttributeChangeType.Replace, "sn", change)));
                    }
                }
            }
        }

        [SlapdFact]
        public void OpenLDAPAgentBindsWithTheRightPasswordAndFailsWithAWrongOne()
        {
            foreach (var password in new[] { SlapdFixture.AdminPassword, "wrong" })
            {
                var extended = new LDAPConfigurationToXmlAdapter().Transform(new OpenLDAPAgentConfiguration { Server = "127.0.0.1:" + _Slapd.Port, UserName = SlapdFixture.AdminDN, Password = password, AuthType = System.DirectoryServices.Protocols.AuthType.Basic });

                using (var agent = AgentTests.CreateAgent("OpenLDAP", extended))
                {
                    // With the right password TestConnection must stay silent, so the
                    // null-conditional yields null. With the wrong one it must fail with the
                    // message "Invalid Credentials".
                    Assert.Equal(password == "wrong" ? "Invalid Credentials" : null, Record.Exception(() => agent.TestConnection())?.Message);
                }
            }
        }

        private static string ModifyTimestamp(IdB.LdapConnection connection, string dn)
        {
            // A base-object search on the exact DN asks for only modifyTimestamp, and
            // Assert.Single below requires exactly one entry back.
            var response = (IdB.SearchResponse)connection.SendRequest(new IdB.SearchRequest(dn, "(objectClass=*)", IdB.SearchScope.BaseObject, "modifyTimestamp"));

            return Assert.Single(response).Attributes["modifyTimestamp"].Value;
        }
    }
}
