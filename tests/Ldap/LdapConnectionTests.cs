/*
 * Runs the LDAP client's operations end to end against a slapd server that an xUnit collection
 * fixture shares between tests: bind, add, search with paging and filters, modify, rename, delete,
 * compare, password modify, StartTLS, abandon and unbind. Each test makes its own entries under
 * the fixture's People container, using random names from NewName so that tests sharing the server
 * do not collide. Entries are created through AddPerson and read back through Find, a base-object
 * search. Effects that give the client no response, such as abandon and unbind, are checked in the
 * fixture's server log instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security;
using Elmerio.Product.IdentityBroker;
using Xunit;

namespace Security.Tests.Ldap
{
    /// <summary>
    /// Each LDAP operation of the client library against the private slapd, on entries the test makes itself.
    /// </summary>
    [Collection(SlapdCollection.Name)]
    public class LdapConnectionTests
    {
        /// <summary>
        /// Shared slapd fixture that xUnit hands in for the collection; it opens connections and
        /// exposes the server log.
        /// </summary>
        private readonly SlapdFixture _Slapd;

        public LdapConnectionTests(SlapdFixture slapd)
        {
            _Slapd = slapd;
        }

        [SlapdFact]
        public void Bind_WithAdministratorCredentials_Succeeds()
        {
            using (var connection = _Slapd.Connect())
            {
                Assert.Equal(ResultCode.Success, connection.Bind().ResultCode);
            }
        }

        [SlapdFact]
        public void Bind_WithWrongPassword_ThrowsInvalidCredentials()
        {
            using (var connection = _Slapd.Connect(SlapdFixture.AdminDN, "wrong"))
            {
                // A wrong password comes back as an LdapOperationException thrown by Bind, not as
                // a result code on a returned response.
                var error = Assert.Throws<LdapOperationException>(() => connection.Bind());

                Assert.Equal(ResultCode.InvalidCredentials, error.ResultCode);
            }
        }

        [SlapdFact]
        public void Add_ThenSearch_ReturnsTheEntryWithItsValues()
        {
            var cn = NewName("add");

            using (var connection = _Slapd.Bind())
            {
                // Two values for one attribute; the assert below also checks that they come back
                // in the same order.
                AddPerson(connection, cn, new LdapAttribute("description", "first", "second"));

                var entry = Find(connection, Dn(cn)).Single();

                Assert.Equal(Dn(cn), entry.DN);
                Assert.Equal(new[] { "first", "second" }, entry.Attributes["description"].Values);
            }
        }

        [SlapdFact]
        public void Search_WithPagedResults_ReturnsEveryEntryAcrossPages()
        {
            var sn = NewName("paged");

            using (var connection = _Slapd.Bind())
            {
                // Five fresh cn values share one new sn, so a filter on that sn matches exactly
                // these entries and nothing else on the shared server.
                var added = Enumerable.Range(0, 5).Select(i => NewName("p")).ToList();
                added.ForEach(cn => AddPerson(connection, cn, sn));

                var request = new SearchRequest(SlapdFixture.People, $"(sn={sn})", SearchScope.SingleLevel, "cn");
                // A page size of 2 over 5 entries gives pages of 2, 2 and 1 entries, so the loop
                // runs three times, which the first assert checks.
                PagedResultsControl control = new PagedResultsControl(2);
                request.Controls.Add(control);
                var found = new List<string>();
                var pages = 0;

                do
                {
                    var response = (SearchResponse)connection.SendRequest(request);
                    pages++;
                    found.AddRange(response.Select(entry => entry.Attributes["cn"].Value));
                    // The paged-results control in each response carries the cookie for the next
                    // page. It replaces the first request control, with its page size set back to
                    // 2, so the next send continues where this page ended. An empty cookie marks
                    // the last page and ends the loop.
                    control = (Control)response.Controls.Single(c => c.ControlType == LdapResources.PagedResultsControlControlTypeOID);
                    control.PageSize = 2;
                    request.Controls[0] = control;
                }
                while (control.Cookie.Length != 0);

                Assert.Equal(3, pages);
                Assert.Equal(added.OrderBy(n => n), found.OrderBy(n => n));
            }
        }

        [SlapdFact]
        public void Search_WithNestedFilter_SelectsTheMatchingEntries()
        {
            var sn = NewName("filter");
            var a = "a" + sn;
            var b = "b" + sn;
            var c = "c" + sn;

            using (var connection = _Slapd.Bind())
            {
                AddPerson(connection, a, sn);
                AddPerson(connection, b, sn);
                AddPerson(connection, c, sn, new LdapAttribute("mail", "c@example.test"));

                // The prefixes decide this filter: a passes (!(cn=b*)), b fails both branches
                // because it starts with b and has no mail, and c passes through its mail, so only
                // a and c are expected.
                var response = (SearchResponse)connection.SendRequest(
                    new SearchRequest(SlapdFixture.People, $"(&(sn={sn})(|(mail=*)(!(cn=b*))))", SearchScope.WholeSubtree, "cn"));

                Assert.Equal(new[] { a, c }, response.Select(entry => entry.Attributes["cn"].Value).OrderBy(n => n));
            }
        }

        [SlapdFact]
        public void Modify_ReplaceAndAdd_ChangesTheEntry()
        {
            var cn = NewName("mod");

            using (var connection = _Slapd.Bind())
            {
                AddPerson(connection, cn);

                // Both changes go in one request, and the entry is read back afterwards to see
                // each of them.
                connection.SendRequest(new ModifyRequest(Dn(cn),
                    new LdapAttributeChange(LdapAttributeChangeType.Replace, "sn", "Changed"),
                    new LdapAttributeChange(LdapAttributeChangeType.Add, "mail", "m@example.test")));

                var entry = Find(connection, Dn(cn)).Single();
                Assert.Equal("Changed", entry.Attributes["sn"].Value);
                Assert.Equal("m@example.test", entry.Attributes["mail"].Value);
            }
        }

        [SlapdFact]
        public void ModifyDN_WithNewSuperior_RenamesAndMovesTheEntry()
        {
            var cn = NewName("old");
            var renamed = NewName("new");
            var archive = $"ou={NewName("archive")},{SlapdFixture.Suffix}";

            using (var connection = _Slapd.Bind())
            {
                AddPerson(connection, cn);
                connection.SendRequest(new AddRequest(archive, new LdapAttribute("objectClass", "organizationalUnit")));

                // Renames to the new RDN and moves under archive in one request. Afterwards cn
                // holds only the new value, and the old DN no longer resolves.
                connection.SendRequest(new ModifyDNRequest(Dn(cn), $"cn={renamed}", archive));

                Assert.Equal(new[] { renamed }, Find(connection, $"cn={renamed},{archive}").Single().Attributes["cn"].Values);
                Assert.Equal(ResultCode.NoSuchObject, Assert.Throws<LdapOperationException>(() => Find(connection, Dn(cn))).ResultCode);
            }
        }

        [SlapdFact]
        public void Search_OverAReferral_ReturnsTheEntriesWithoutTheReference()
        {
            var ou = $"ou={NewName("refs")},{SlapdFixture.Suffix}";

            using (var connection = _Slapd.Bind())
            {
                connection.SendRequest(new AddRequest(ou, new LdapAttribute("objectClass", "organizationalUnit")));
                // Places a referral object one level below ou, so the subtree search below has to
                // run past it.
                connection.SendRequest(new AddRequest($"ou=elsewhere,{ou}", new LdapAttribute("objectClass", "referral", "extensibleObject"), new LdapAttribute("ref", "ldap://127.0.0.1/ou=elsewhere,dc=example,dc=org")));

                var response = (SearchResponse)connection.SendRequest(new SearchRequest(ou, "(objectClass=*)", SearchScope.WholeSubtree));

                // Only the ou itself comes back as an entry; the referral yields no entry, so the
                // list holds a single DN.
                Assert.Equal(new[] { ou }, response.Select(entry => entry.DN));
            }
        }

        [SlapdFact]
        public void Delete_RemovesTheEntry()
        {
            var cn = NewName("del");

            using (var connection = _Slapd.Bind())
            {
                AddPerson(connection, cn);

                connection.SendRequest(new DeleteRequest(Dn(cn)));

                Assert.Equal(ResultCode.NoSuchObject, Assert.Throws<LdapOperationException>(() => Find(connection, Dn(cn))).ResultCode);
            }
        }

        [SlapdFact]
        public void Compare_ReportsTrueAndFalseThroughTheResultCode()
        {
            var cn = NewName("cmp");

            using (var connection = _Slapd.Bind())
            {
                AddPerson(connection, cn);

                // Compare outcomes arrive as LdapOperationException even when the value matches,
                // so both calls sit inside Assert.Throws. The value Tester is the default sn that
                // AddPerson sets.
                var match = Assert.Throws<LdapOperationException>(() => connection.SendRequest(new CompareRequest(Dn(cn), "sn", "Tester")));
                var mismatch = Assert.Throws<LdapOperationException>(() => connection.SendRequest(new CompareRequest(Dn(cn), "sn", "Other")));

                Assert.Equal(ResultCode.CompareTrue, match.ResultCode);
                Assert.Equal(ResultCode.CompareFalse, mismatch.ResultCode);
            }
        }

        [SlapdFact]
        public void PasswordModify_SetsAPasswordTheUserCanBindWith()
        {
            var cn = NewName("pwd");

            using (var connection = _Slapd.Bind())
            {
                AddPerson(connection, cn);

                // NetworkCredential turns the plain string into the SecureString the request
                // takes; the user's bind after this block shows the new password is in effect.
                connection.SendRequest(new PasswordModifyRequest(Dn(cn), new NetworkCredential(string.Empty, "n3w-Pass").SecurePassword));
            }

            using (var user = _Slapd.Connect(Dn(cn), "n3w-Pass"))
            {
                Assert.Equal(ResultCode.Success, user.Bind().ResultCode);
            }
        }

        [SlapdFact]
        public void PasswordModify_WithoutANewPassword_GivesTheGeneratedPasswordFromAResponseWithoutName()
        {
            var cn = NewName("gen");
            string generated;

            using (var connection = _Slapd.Bind())
            {
                AddPerson(connection, cn);

                // RFC 3062: without newPasswd the server makes a password and returns it as genPasswd [0] in the
                // response value [11]; slapd sends no response name [10] before it.
                var response = (ExtendedResponse)connection.SendRequest(new ExtendedRequest("1.3.6.1.4.1.4203.1.11.1", new Asn1Sequence(new Asn1OctetString(Asn1Tag.Context(0, false), Dn(cn)))));
                // The response value is decoded as a sequence whose first element is the generated
                // password, used below for the user's bind.
                generated = (Asn1OctetString)((Asn1Sequence)new Asn1ObjectFactory().CreateComponent(response.ResponseValue))[0];
            }

            using (var user = _Slapd.Connect(Dn(cn), generated))
            {
                Assert.Equal(ResultCode.Success, user.Bind().ResultCode);
            }
        }

        [SlapdFact]
        public void StartTls_ThenBindAndSearch_RunOverTheEncryptedStream()
        {
            using (var connection = _Slapd.Connect())
            {
                // StartTls runs on the still unbound connection, so the bind and the search that
                // follow travel over the encrypted stream.
                Assert.Equal(ResultCode.Success, connection.StartTls().ResultCode);
                connection.Bind();

                Assert.Equal(SlapdFixture.People, Find(connection, SlapdFixture.People).Single().DN);
            }
        }

        [SlapdFact]
        public void Abandon_IsReceivedAndTheConnectionStaysUsable()
        {
            using (var connection = _Slapd.Bind())
            {
                // Abandon gets no reply from the server, so the test checks the slapd log for this
                // message id, and a search afterwards shows the connection still works.
                connection.SendRequest(new AbandonRequest(4711));

                Assert.True(_Slapd.WaitForLog("ABANDON msg=4711"));
                Assert.Single(Find(connection, SlapdFixture.People));
            }
        }

        [SlapdFact]
        public void Dispose_SendsAnUnbindTheServerReceives()
        {
            var connection = _Slapd.Bind();
            // Baseline count, since the shared log can already hold UNBIND lines from connections
            // that earlier tests disposed.
            var count = _Slapd.Log.Count(line => line.Contains(" UNBIND"));

            connection.Dispose();

            // Waits because the server may log the unbind only after Dispose has returned.
            Assert.True(SpinWait(() => _Slapd.Log.Count(line => line.Contains(" UNBIND")) > count));
        }

        private static bool SpinWait(Func<bool> condition)
        {
            // Polls the condition until it holds or two seconds pass; returns false on timeout.
            return System.Threading.SpinWait.SpinUntil(condition, TimeSpan.FromSeconds(2));
        }

        private static string NewName(string prefix)
        {
            // Appends the first 8 of the 32 hex digits of a new GUID, so NewName("add") gives
            // something like add3f2a9c1b.
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static string Dn(string cn)
        {
            return $"cn={cn},{SlapdFixture.People}";
        }

        /// <summary>
        /// Takes the default sn Tester. A call that passes a string as its third argument resolves
        /// to the overload below instead.
        /// </summary>
        private static void AddPerson(LdapConnection connection, string cn, params LdapAttribute[] more)
        {
            AddPerson(connection, cn, "Tester", more);
        }

        private static void AddPerson(LdapConnection connection, string cn, string sn, params LdapAttribute[] more)
        {
            var attributes = new[]
            {
                new LdapAttribute("objectClass", "inetOrgPerson"),
                new LdapAttribute("cn", cn),
                new LdapAttribute("sn", sn),
            };

            // objectClass, cn and sn come first, then any extra attributes; Dn builds the DN from
            // cn, so cn is also the entry's RDN.
            connection.SendRequest(new AddRequest(Dn(cn), attributes.Concat(more)));
        }

        private static SearchResponse Find(LdapConnection connection, string dn)
        {
            // A base-object search returns at most the entry at dn itself; a missing dn throws
            // LdapOperationException with NoSuchObject, which the delete and rename tests rely on.
            return (SearchResponse)connection.SendRequest(new SearchRequest(dn, "(objectClass=*)", SearchScope.BaseObject));
        }
    }
}
