/*
 * Drives the gateway one request kind at a time over TCP with LdapTestClient, checking result
 * codes and returned entries against LDAP semantics. All tests share one GatewayFixture, so each
 * names its entries with NewName and searches by those unique values, apart from entries other
 * tests left behind. Some tests bypass the network: they build an AdapterEngine of their own and
 * pass an encoded request to a handler through Handle, or build the root DSE directly, to control
 * the cache or when a change lands. One TLS test starts the built service under mono, and one
 * configuration test starts a second gateway on a taken port.
 */
extern alias gateway;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Security.Tests.Ldap;
using Xunit;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using gateway::Elmerio.IdentityBroker;
using gateway::Elmerio.Product.IdentityBroker;
using gateway::Elmerio.Product.IdentityBroker.Adapters;
using gateway::Elmerio.Product.IdentityBroker.ChangeLog.Entity;
using gateway::Elmerio.Product.IdentityBroker.Rfc2251;
using static Security.Tests.LdapGateway.LdapTestClient;

namespace Security.Tests.LdapGateway
{
    /// <summary>
    /// One test per request kind, sent in BER to the gateway started as the host starts it.
    /// </summary>
    public class LdapGatewayTests : IClassFixture<GatewayFixture>
    {
        /// <summary>
        /// These match the Users and Groups adapters' container names under the fixture's naming
        /// context.
        /// </summary>
        private const string Root = "DC=IdentityBroker";
        private const string Users = "OU=Users," + Root;
        private const string Groups = "OU=Groups," + Root;
        /// <summary>
        /// Shared by every test in the class, so entries written by one test stay visible to the
        /// others.
        /// </summary>
        private readonly GatewayFixture _Gateway;

        public LdapGatewayTests(GatewayFixture gateway)
        {
            _Gateway = gateway;
        }

        private static string NewName()
        {
            // Gives "user" plus eight hex digits, twelve characters in all, such as
            // "user1a2b3c4d"; the substring test relies on that length.
            return "user" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        private static int AddUser(LdapTestClient client, string cn, string sn = "Smith")
        {
            // The DN is CN=<cn>,OU=Users,DC=IdentityBroker, as the CN={cn} template gives it, and
            // employeeNumber is sent as the string "7" for the Integer field. Returns the
            // AddResponse result code.
            return client.Add("CN=" + cn + "," + Users, Attribute("objectClass", "person"), Attribute("cn", cn), Attribute("sn", sn), Attribute("employeeNumber", "7"));
        }

        private static Asn1Sequence PagedControl(byte[] cookie)
        {
            // One paged-results control (OID 1.2.840.113556.1.4.319) whose value is the BER of
            // {size 1, cookie}, so each page holds one entry and an empty cookie starts a new
            // search. Criticality is left out.
            var controls = Seq(Seq(new Asn1OctetString("1.2.840.113556.1.4.319"), new Asn1OctetString(Encode(Seq(new Asn1Integer(1), new Asn1OctetString(cookie))))));
            // Controls go into the LDAPMessage as context [0], constructed.
            controls.Identifier = new Asn1Identifier(Asn1Identifier.Context, true, 0);
            return controls;
        }

        private static byte[] PagedCookie(IList<Asn1Element> done)
        {
            // done[2] holds the controls of the SearchResultDone. The last child of the first
            // control is its value, which decodes to {size, cookie}, and the cookie's bytes are
            // returned.
            return new LBERDecoder().DecodeAll(done[2].Children[0].Children.Last().Content).Single().Children[1].Content;
        }

        [Fact]
        public void Bind_ChecksCredentialsAndAnonymousHasNoReadAccess()
        {
            using (var client = new LdapTestClient(_Gateway.Port))
            {
                // A wrong password gets 49, invalidCredentials.
                Assert.Equal(49, client.Bind(GatewayFixture.AdminDN, "wrong"));
                // An anonymous bind succeeds, but its search gets 50, insufficientAccessRights; a
                // later bind on the same connection replaces that identity.
                Assert.Equal(0, client.Bind(string.Empty, string.Empty));
                Assert.Equal(50, ResultCode(client.Search(Users, 2, Present("objectClass")).Last()));
                Assert.Equal(0, client.Bind(GatewayFixture.ReaderDN, GatewayFixture.ReaderPassword));
                Assert.Equal(0, ResultCode(client.Search(Users, 2, Present("objectClass")).Last()));
            }
        }

        [Fact]
        public void Unbind_ClosesTheConnection()
        {
            using (var client = _Gateway.Connect())
            {
                // UnbindRequest [APPLICATION 2]; no reply is expected, so the test only waits for
                // the server to close the connection.
                client.Send(Op(2));
                Assert.True(client.IsClosed());
            }
        }

        [Fact]
        public void Abandon_IsNotAnswered()
        {
            using (var client = _Gateway.Connect())
            {
                // AbandonRequest [APPLICATION 16] is a primitive message id, here 99, which names
                // no request sent on this connection.
                client.Send(new PrimitiveOp(new Asn1Integer(99) { Identifier = new Asn1Identifier(Asn1Identifier.Application, false, 16) }));
                var next = client.Search(string.Empty, 0, Present("objectClass"), "supportedLDAPVersion");
                // Had the abandon been answered, its reply would be read first; instead the first
                // message must be the root DSE's SearchResultEntry (tag 4).
                Assert.Equal(4, next.First()[1].Identifier.Tag);
            }
        }

        /// <summary>A primitive protocolOp (AbandonRequest, DelRequest) sent where the client takes a sequence.</summary>
        private class PrimitiveOp : Asn1Sequence
        {
            private readonly Asn1Object _Value;

            public PrimitiveOp(Asn1Object value)
                : base(value.Identifier)
            {
                _Value = value;
            }

            /// <summary>
            /// Gives the wrapped value's content instead of encoded children, so the op goes out
            /// with that value's identifier and bytes.
            /// </summary>
            public override byte[] GetContent(LBEREncoder encoder)
            {
                return _Value.GetContent(encoder);
            }
        }

        [Fact]
        public void Add_StoresTheEntryAndRefusesADNTheTemplateWouldNotGive()
        {
            var cn = NewName();
            using (var client = _Gateway.Connect())
            {
                // The same add gives 0 and then 68, entryAlreadyExists.
                Assert.Equal(0, AddUser(client, cn));
                Assert.Equal(68, AddUser(client, cn));
                // No cn is given, so the template cannot produce this DN, and the add gets 65,
                // objectClassViolation.
                Assert.Equal(65, client.Add("CN=" + cn + "x," + Users, Attribute("objectClass", "person"), Attribute("sn", "Smith")));
                // A cn that differs from the DN's RDN value is refused as well.
                Assert.NotEqual(0, client.Add("CN=other," + Users, Attribute("cn", cn + "x")));
                // Equality filter [3] on cn; the stored entry still has the first add's sn.
                var found = client.Search(Users, 2, Filter(3, "cn", cn), "sn");
                Assert.Equal(new[] { "Smith" }, Values(found.First(), "sn"));
            }
        }

        [Fact]
        public void Search_FiltersAndPagesResults()
        {
            var sn = NewName();
            using (var client = _Gateway.Connect())
            {
                AddUser(client, NewName(), sn);
                AddUser(client, NewName(), sn);
                // Substrings filter [4]: initial [0] is the first 6 characters of sn and final [2]
                // the remaining 6, such as "user1a" and "2b3c4d", so only the two users added with
                // this sn match.
                var substring = new Asn1Sequence(new Asn1Identifier(Asn1Identifier.Context, true, 4));
                substring.Add(new Asn1OctetString("sn"));
                substring.Add(Seq(Tagged(0, sn.Substring(0, 6)), Tagged(2, sn.Substring(6))));
                // Searched from the root with subtree scope, the SearchResultEntry messages (tag
                // 4) are counted.
                Assert.Equal(2, client.Search("DC=IdentityBroker", 2, substring, "cn").Count(message => message[1].Identifier.Tag == 4));

                var search = Op(3, new Asn1OctetString(Users), new Asn1Enumerated(2), new Asn1Enumerated(0), new Asn1Integer(0), new Asn1Integer(0), Asn1Boolean.False, Filter(3, "sn", sn), Seq());
                // With page size 1 over two matches, the first page carries one entry and a
                // non-empty cookie, and sending that cookie returns the other entry.
                var first = client.Exchange(search, 5, PagedControl(new byte[0]));
                Assert.Single(first.Where(message => message[1].Identifier.Tag == 4));
                var cookie = PagedCookie(first.Last());
                Assert.NotEmpty(cookie);
                Assert.Single(client.Exchange(search, 5, PagedControl(cookie)).Where(message => message[1].Identifier.Tag == 4));
            }
        }

        [Fact]
        public void Search_PagesOnSeveralConnectionsAtOnce()
        {
            var sn = NewName();
            using (var client = _Gateway.Connect())
            {
                AddUser(client, NewName(), sn);
                AddUser(client, NewName(), sn);
            }
            // Equality on the shared sn, so every search has two matches and its first page of one
            // leaves a cookie.
            var search = Op(3, new Asn1OctetString(Users), new Asn1Enumerated(2), new Asn1Enumerated(0), new Asn1Integer(0), new Asn1Integer(0), Asn1Boolean.False, Filter(3, "sn", sn), Seq());
            // Each connection stores its pages' searches in the engine's one dictionary, from its own thread; the
            // requests are sent ahead of their answers, so the connections store them at the same time.
            System.Threading.Tasks.Task.WaitAll(Enumerable.Range(0, 8).Select(_ => System.Threading.Tasks.Task.Run(() =>
            {
                using (var client = _Gateway.Connect())
                {
                    Func<List<byte[]>, List<IList<Asn1Element>>> pages = cookies =>
                    {
                        cookies.ForEach(cookie => client.Send(search, PagedControl(cookie)));
                        // Sends one request for each cookie before reading, then keeps only the
                        // SearchResultDone for each one and discards the entries before it.
                        return cookies.Select(cookie => { IList<Asn1Element> message; while ((message = client.Read())[1].Identifier.Tag != 5) { } return message; }).ToList();
                    };
                    // Eight connections each send 200 first pages before reading any reply, 1600
                    // stored searches in all. Every cookie is then sent back for a second page,
                    // which must succeed.
                    var firsts = pages(Enumerable.Repeat(new byte[0], 200).ToList());
                    var nexts = pages(firsts.Select(PagedCookie).ToList());
                    Assert.All(nexts, next => Assert.Equal(0, ResultCode(next)));
                }
            })).ToArray());
        }

        [Fact]
        public void Search_TheCleanupRaisesNoTimeoutForAPagedSearchJustRead()
        {
            var sn = NewName();
            // The sink adds each PagedSearchTimeoutEvent delivered to this list.
            var timeouts = new List<PagedSearchTimeoutEvent>();
            var sink = new Security.Tests.EventBroker.EventBrokerEngineTests.Sink<PagedSearchTimeoutEvent>(timeouts.Add);
            _Gateway.MessageService.Subscribe(sink);
            try
            {
                using (var client = _Gateway.Connect())
                {
                    AddUser(client, NewName(), sn);
                    AddUser(client, NewName(), sn);
                    // The selection names the test's own attribute, by which its search is told from those other tests left stored.
                    var search = Op(3, new Asn1OctetString(Users), new Asn1Enumerated(2), new Asn1Enumerated(0), new Asn1Integer(0), new Asn1Integer(0), Asn1Boolean.False, Filter(3, "sn", sn), Seq(new Asn1OctetString(sn)));
                    var first = client.Exchange(search, 5, PagedControl(new byte[0]));
                    // The minutely cleanup pass, as the scheduler runs it.
                    new LDAPCleanupJob(_Gateway.MessageService).Run();
                    // Delivers queued messages so any timeout events raised by the cleanup reach
                    // the sink before the check.
                    _Gateway.MessageService.DeliverMessages();
                    // No timeout may name this test's search, which was read just before the
                    // cleanup ran.
                    Assert.DoesNotContain(timeouts, timeout => ((RfcSearchRequest)timeout.Request).Attributes.AttributeDescriptions.Contains(sn));
                    // The cookie still works after the cleanup: the second page holds the other
                    // entry.
                    Assert.Single(client.Exchange(search, 5, PagedControl(PagedCookie(first.Last()))).Where(message => message[1].Identifier.Tag == 4));
                }
            }
            finally
            {
                // Unsubscribes even when the test fails, since the message service outlives the
                // test.
                _Gateway.MessageService.Unsubscribe(sink);
            }
        }

        [Fact]
        public void Search_EachScopeReturnsWhatRfc4511Names()
        {
            var cn = NewName();
            // DNs are compared lower-cased, so the case the gateway returns them in does not
            // matter.
            var user = ("CN=" + cn + "," + Users).ToLowerInvariant();
            var group = "CN=" + cn + "g," + Groups;
            const string users = "ou=users,dc=identitybroker", groups = "ou=groups,dc=identitybroker", root = "dc=identitybroker";
            using (var client = _Gateway.Connect())
            {
                AddUser(client, cn);
                Assert.Equal(0, client.Add(group, Attribute("objectClass", "groupOfNames"), Attribute("cn", cn + "g")));
                group = group.ToLowerInvariant();
                // Returns the lower-cased DNs of the entries found; a null filter means present on
                // objectClass.
                Func<string, int, Asn1Object, string[]> found = (baseDN, scope, filter) => client.Search(baseDN, scope, filter ?? Present("objectClass"))
                    .Where(message => message[1].Identifier.Tag == 4).Select(entry => entry[1].Children[0].AsString().ToLowerInvariant()).ToArray();

                // Scope 0, base object: only the base entry itself, whether a leaf, an OU or the
                // root.
                Assert.Equal(new[] { user }, found(user, 0, null));
                Assert.Equal(new[] { users }, found(Users, 0, null));
                Assert.Equal(new[] { root }, found(Root, 0, null));
                // Scope 1, one level: children only and never the base. A leaf has none, the
                // root's children are exactly the two OUs, and from the empty base the root is the
                // only child.
                Assert.Empty(found(user, 1, null));
                Assert.Contains(user, found(Users, 1, null));
                Assert.DoesNotContain(found(Users, 1, null), name => name == users || name == root || name == group);
                Assert.Equal(new[] { groups, users }, found(Root, 1, null).OrderBy(name => name));
                Assert.Equal(new[] { root }, found(string.Empty, 1, null));
                // Scope 2, subtree: the base and the entries below it, but neither its parent nor
                // entries under a sibling OU.
                Assert.Equal(new[] { user }, found(user, 2, null));
                Assert.Superset(new HashSet<string> { users, user }, new HashSet<string>(found(Users, 2, null)));
                Assert.DoesNotContain(found(Users, 2, null), name => name == root || name == group);
                Assert.Superset(new HashSet<string> { root, users, groups, user, group }, new HashSet<string>(found(Root, 2, null)));
                // The group's cn matches only under OU=Groups, so a subtree search of Users finds
                // nothing.
                Assert.Empty(found(Users, 2, Filter(3, "cn", cn + "g")));
            }
        }

        [Fact]
        public void RootDSE_NamesTheNamingContextAndChangeLog()
        {
            using (var client = _Gateway.Connect(GatewayFixture.ReaderDN, GatewayFixture.ReaderPassword))
            {
                // A base search of the empty DN reads the root DSE, here as the Read-level user.
                var entry = client.Search(string.Empty, 0, Present("objectClass"), "namingContexts", "changeLog", "supportedLDAPVersion").First();
                Assert.Contains("DC=IdentityBroker", Values(entry, "namingContexts"));
                Assert.Equal(new[] { "cn=changelog" }, Values(entry, "changeLog"));
                Assert.Equal(new[] { "3" }, Values(entry, "supportedLDAPVersion"));
            }
        }

        [Fact]
        public void Schema_ListsTheAdapterObjectClassAndItsAttributes()
        {
            using (var client = _Gateway.Connect(GatewayFixture.ReaderDN, GatewayFixture.ReaderPassword))
            {
                // cn=schema holds the subschema; the checks match the fixture's required cn field
                // and its Integer employeeNumber field.
                var entry = client.Search("cn=schema", 0, Present("objectClass"), "objectClasses", "attributeTypes").First();
                Assert.Contains(Values(entry, "objectClasses"), value => value.Contains("NAME 'person'") && value.Contains("MUST cn"));
                Assert.Contains(Values(entry, "attributeTypes"), value => value.Contains("NAME 'employeeNumber'") && value.Contains("EQUALITY integerMatch"));
            }
        }

        [Fact]
        public void ChangeLog_ListsTheChangesAfterANumber()
        {
            var cn = NewName();
            using (var client = _Gateway.Connect())
            {
                AddUser(client, cn);
                // greaterOrEqual [5] with changeNumber 1 lists every change, including those other
                // tests made, so the add is picked out by its target DN.
                var changes = client.Search("cn=changelog", 2, Filter(5, "changeNumber", "1"));
                var add = changes.Single(message => message[1].Identifier.Tag == 4 && Values(message, "targetdn").Single().Contains(cn));
                Assert.Equal(new[] { "add" }, Values(add, "changetype"));
                // The changes value is LDIF text that includes the added cn line.
                Assert.Contains("cn: " + cn, Values(add, "changes").Single());
                // A base search on cn=changelog itself succeeds.
                Assert.Equal(0, ResultCode(client.Search("cn=changelog", 0, Present("objectClass")).Last()));
            }
        }

        [Fact]
        public void ChangeLog_MatchesNamesInAnyCaseAndEndsEachModSpec()
        {
            var cn = NewName();
            using (var client = _Gateway.Connect())
            {
                AddUser(client, cn);
                // A replace [2] of sn and an add [0] of mail in one ModifyRequest [APPLICATION 6].
                var changes = Seq(Seq(new Asn1Enumerated(2), Attribute("sn", "Jones")), Seq(new Asn1Enumerated(0), Attribute("mail", "a@example.org")));
                Assert.Equal(0, ResultCode(client.Exchange(Op(6, new Asn1OctetString("CN=" + cn + "," + Users), changes), 7).Last()));
                Func<IList<Asn1Element>, bool> modify = message => message[1].Identifier.Tag == 4 && Values(message, "targetdn").Single().Contains(cn) && Values(message, "changetype").Single() == "modify";
                // The selection names changeType and targetDN in mixed case while the predicate
                // reads them lower-cased; the entry must still be found exactly once.
                Assert.Single(client.Search("cn=changelog", 2, Filter(5, "changeNumber", "1"), "changeType", "targetDN").Where(modify));
                // With "*" and changeNumber both named, changeNumber must still come back only
                // once.
                var entry = client.Search("cn=changelog", 2, Filter(5, "changeNumber", "1"), "*", "changeNumber").Single(modify);
                Assert.Single(Values(entry, "changeNumber"));
                // delete: sn, add: sn, add: mail: three mod-specs, each ended by "-" (RFC 2849).
                Assert.Equal(3, Values(entry, "changes").Single().Split('\n').Count(line => line == "-"));
            }
        }

        [Fact]
        public void Search_GivesTheAttributesTheSelectionNames()
        {
            var cn = NewName();
            using (var client = _Gateway.Connect())
            {
                AddUser(client, cn);
                // entryUUID is named beside "*" and must come back with one value.
                var entry = client.Search(Users, 2, Filter(3, "cn", cn), "*", "entryUUID", "creatorsName", "modifiersName").First();
                Assert.Equal(new[] { cn }, Values(entry, "cn"));
                Assert.Single(Values(entry, "entryUUID"));
                // The selection "1.1" asks for no attributes, so the entry's attribute list is
                // empty.
                Assert.Empty(client.Search(Users, 0, Present("objectClass"), "1.1").First()[1].Children[1].Children);
            }
        }

        [Fact]
        public void RootDSE_AChangeDuringTheReloadCountsAtTheNextSearch()
        {
            var changeLog = new ChangeLogEngine();
            var messages = new NotificationMessageService();
            // A private engine with a new change log, so the first add is change 1 and the counts
            // are exact.
            var engine = NewAdapterEngine(changeLog, messages);
            var reload = new ChangeLandingInReload(changeLog);
            // Adds an entry straight through AddRequestHandler, which records the change in
            // changeLog.
            Action<string> add = cn => Assert.Equal(0, Handle(new AddRequestHandler(engine, new ThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>>()), engine, Op(8, new Asn1OctetString("CN=" + cn + "," + Users), Seq(Attribute("cn", cn)))));
            using (var generator = new RootDSEGenerator(messages, new IdentityBrokerBranding("Elmerio", "Elmerio Identity Broker"), engine, reload))
            {
                // Builds the root DSE entry with only lastChangeNumber, round-trips it through BER
                // and puts it at index 1 as a message would hold it, so Values can read it.
                Func<string> last = () => Values(new[] { null, new LBERDecoder().Decode(new MemoryStream(Encode((Asn1Object)generator.BuildRootDseEntry(new HashSet<string> { "lastChangeNumber" })))) }, "lastChangeNumber").Single();
                add("a");
                // The next change-log context the generator creates runs this and adds "b" while
                // that build is in progress.
                reload.Landing = () => add("b");
                // The build during which "b" lands still reports 1, and the next build counts it
                // as 2.
                Assert.Equal("1", last());
                Assert.Equal("2", last());
            }
        }

        /// <summary>The change log, where a change lands after the reload has read it and before the reload ends.</summary>
        private class ChangeLandingInReload : IChangeLogEngine
        {
            private readonly ChangeLogEngine _ChangeLog;

            public ChangeLandingInReload(ChangeLogEngine changeLog)
            {
                _ChangeLog = changeLog;
            }

            /// <summary>
            /// One-shot hook set by the test and cleared when used.
            /// </summary>
            public Action Landing { get; set; }

            public IChangeLogContext CreateComponent(ChangeLogContextFactoryInformation factoryInformation)
            {
                // The real context is created first, so the landing change comes after it; Landing
                // is cleared before it runs, so it fires at most once.
                var context = _ChangeLog.CreateComponent(factoryInformation);
                var landing = Landing;
                Landing = null;
                landing?.Invoke();
                return context;
            }
        }

        [Fact]
        public void Modify_ReplacesAndAddsValues()
        {
            var cn = NewName();
            var dn = "CN=" + cn + "," + Users;
            using (var client = _Gateway.Connect())
            {
                AddUser(client, cn);
                var changes = Seq(Seq(new Asn1Enumerated(2), Attribute("sn", "Jones")), Seq(new Asn1Enumerated(0), Attribute("mail", "a@example.org", "b@example.org")));
                Assert.Equal(0, ResultCode(client.Exchange(Op(6, new Asn1OctetString(dn), changes), 7).Last()));
                var entry = client.Search(Users, 2, Filter(3, "cn", cn), "sn", "mail").First();
                Assert.Equal(new[] { "Jones" }, Values(entry, "sn"));
                Assert.Equal(2, Values(entry, "mail").Length);
                // Deleting [1] cn, the attribute of the RDN, is refused with 80, other.
                var removeRdn = Seq(Seq(new Asn1Enumerated(1), Attribute("cn")));
                Assert.Equal(80, ResultCode(client.Exchange(Op(6, new Asn1OctetString(dn), removeRdn), 7).Last()));
            }
        }

        [Fact]
        public void ModifyDN_RenamesTheEntry()
        {
            var cn = NewName();
            using (var client = _Gateway.Connect())
            {
                AddUser(client, cn);
                // ModifyDNRequest [APPLICATION 12] with a new RDN whose value holds an equals
                // sign, CN=<cn>=r, and deleteoldrdn true; answered by [APPLICATION 13].
                Assert.Equal(0, ResultCode(client.Exchange(Op(12, new Asn1OctetString("CN=" + cn + "," + Users), new Asn1OctetString("CN=" + cn + "=r"), Asn1Boolean.True), 13).Last()));
                Assert.Single(client.Search(Users, 2, Filter(3, "cn", cn + "=r")).Where(message => message[1].Identifier.Tag == 4));
            }
        }

        [Fact]
        public void ModifyDN_ARefusedRenameLeavesTheCache()
        {
            var engine = NewAdapterEngine(new ChangeLogEngine(), new NotificationMessageService());
            // One cache shared by both handlers, so the test can see what a refused rename leaves
            // in it.
            var cache = new ThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>>();
            var dn = "CN=b," + Users;
            Assert.Equal(0, Handle(new AddRequestHandler(engine, cache), engine, Op(8, new Asn1OctetString("CN=a," + Users), Seq(Attribute("cn", "a")))));
            Assert.Equal(0, Handle(new AddRequestHandler(engine, cache), engine, Op(8, new Asn1OctetString(dn), Seq(Attribute("cn", "b")))));
            // The template names the entry by cn whatever the new RDN's type, so the store refuses CN=a.
            Assert.Equal(80, Handle(new ModifyDNRequestHandler(engine, cache), engine, Op(12, new Asn1OctetString(dn), new Asn1OctetString("sn=a"), Asn1Boolean.True)));
            // The refused rename leaves b cached under its own DN with its old cn.
            Assert.Equal((DistinguishedName)dn, cache[(DistinguishedName)dn].CachedItem.DN);
            Assert.Equal("b", cache[(DistinguishedName)dn].CachedItem.GetValueEntry("cn").ToString());
        }

        [Fact]
        public void ModifyDN_RenamesAMultiValuedRdnToAValueWithEquals()
        {
            // A template with two RDN parts, so each DN carries both cn and sn.
            var engine = NewAdapterEngine(new ChangeLogEngine(), new NotificationMessageService(), "CN={cn}+SN={sn}");
            var cache = new ThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>>();
            Assert.Equal(0, Handle(new AddRequestHandler(engine, cache), engine, Op(8, new Asn1OctetString("CN=a+SN=b," + Users), Seq(Attribute("cn", "a"), Attribute("sn", "b")))));
            // The new RDN's SN=b=c must set sn to "b=c": only the first "=" of each part separates
            // type from value.
            Assert.Equal(0, Handle(new ModifyDNRequestHandler(engine, cache), engine, Op(12, new Asn1OctetString("CN=a+SN=b," + Users), new Asn1OctetString("CN=a+SN=b=c"), Asn1Boolean.True)));
            Assert.Equal("b=c", engine.GetEntities().Single().GetValueEntry("sn").ToString());
        }

        /// <summary>One Users adapter over the change log, telling its changes through the message service.</summary>
        private static AdapterEngine NewAdapterEngine(ChangeLogEngine changeLog, INotificationMessageService messages, string template = "CN={cn}")
        {
            return new AdapterEngine(new XElement("AdapterEngine", new XElement("Adapter", new XAttribute("id", Guid.NewGuid()), new XAttribute("containerName", "Users"), new XAttribute("objectClass", "person"), new XAttribute("dnTemplate", template),
                new XElement("Field", new XAttribute("name", "cn"), new XAttribute("required", true)), new XElement("Field", new XAttribute("name", "sn")))), changeLog, messages);
        }

        /// <summary>Hands a request, as a client encodes it, to the handler as the connection does; gives the result code.</summary>
        private static int Handle(ILDAPRequestHandler handler, AdapterEngine engine, Asn1Sequence op)
        {
            // A message with id 1 around the op.
            var stream = new MemoryStream(Encode(Seq(new Asn1Integer(1), op)));
            // Skips the SEQUENCE identifier byte; Asn1Length then reads the length and leaves the
            // stream at the content, from which RfcLdapMessage reads the message.
            stream.ReadByte();
            var message = new RfcLdapMessage(engine, new LBERDecoder(), stream, new Asn1Length(stream).Length);
            // The last of the handler's responses carries the result; it is encoded and decoded so
            // it can be read like a reply from the wire.
            return ResultCode(new LBERDecoder().Decode(new MemoryStream(Encode((Asn1Object)handler.HandleRequest(message, CancellationToken.None).Result.Last()))).Children);
        }

        [Fact]
        public void Delete_RemovesTheEntryAndAnswersNoSuchObjectAfterwards()
        {
            var cn = NewName();
            // DelRequest [APPLICATION 10] is a primitive DN rather than a sequence, so it is sent
            // through PrimitiveOp.
            var dn = new Asn1OctetString(new Asn1Identifier(Asn1Identifier.Application, false, 10), Encoding.UTF8.GetBytes("CN=" + cn + "," + Users));
            using (var client = _Gateway.Connect())
            {
                AddUser(client, cn);
                Assert.Equal(0, ResultCode(client.Exchange(new PrimitiveOp(dn), 11).Last()));
                // A second delete of the same DN gets 32, noSuchObject.
                Assert.Equal(32, ResultCode(client.Exchange(new PrimitiveOp(dn), 11).Last()));
            }
        }

        [Fact]
        public void Compare_AnswersTrueOrFalse()
        {
            var cn = NewName();
            using (var client = _Gateway.Connect())
            {
                AddUser(client, cn);
                var dn = new Asn1OctetString("CN=" + cn + "," + Users);
                // CompareRequest [APPLICATION 14]: 6, compareTrue, although "smith" differs in
                // case from the stored "Smith"; and 5, compareFalse, for Jones.
                Assert.Equal(6, ResultCode(client.Exchange(Op(14, dn, Seq(new Asn1OctetString("sn"), new Asn1OctetString("smith"))), 15).Last()));
                Assert.Equal(5, ResultCode(client.Exchange(Op(14, dn, Seq(new Asn1OctetString("sn"), new Asn1OctetString("Jones"))), 15).Last()));
            }
        }

        [Fact]
        public void Writes_MatchDNsIgnoringCaseAsSearchesDo()
        {
            var cn = NewName();
            var other = NewName();
            var dn = "CN=" + cn + "," + Users;
            // The same DN with its RDN value upper-cased, which every write below must treat as
            // the same entry.
            var upper = new Asn1OctetString("CN=" + cn.ToUpperInvariant() + "," + Users);
            using (var client = _Gateway.Connect())
            {
                AddUser(client, cn);
                AddUser(client, other);
                // Adding the upper-case name collides with the existing entry, 68.
                Assert.Equal(68, AddUser(client, cn.ToUpperInvariant()));
                // A modify through the upper-case DN succeeds, and the compare after it sees the
                // new sn.
                Assert.Equal(0, ResultCode(client.Exchange(Op(6, upper, Seq(Seq(new Asn1Enumerated(2), Attribute("sn", "Jones")))), 7).Last()));
                Assert.Equal(6, ResultCode(client.Exchange(Op(14, upper, Seq(new Asn1OctetString("sn"), new Asn1OctetString("Jones"))), 15).Last()));
                // Renaming another entry to the upper-case name collides too.
                Assert.Equal(68, ResultCode(client.Exchange(Op(12, new Asn1OctetString("CN=" + other + "," + Users), new Asn1OctetString("CN=" + cn.ToUpperInvariant()), Asn1Boolean.True), 13).Last()));
                // Replacing other's cn with that name would move it onto the existing entry's DN,
                // so it is refused with 80.
                Assert.Equal(80, ResultCode(client.Exchange(Op(6, new Asn1OctetString("CN=" + other + "," + Users), Seq(Seq(new Asn1Enumerated(2), Attribute("cn", cn.ToUpperInvariant())))), 7).Last()));
                // Renaming an entry to its own name in another case is allowed.
                Assert.Equal(0, ResultCode(client.Exchange(Op(12, new Asn1OctetString(dn), new Asn1OctetString("CN=" + cn.ToUpperInvariant()), Asn1Boolean.True), 13).Last()));
                // Password modify (OID 1.3.6.1.4.1.4203.1.11.1), with the upper-case DN as
                // userIdentity [0] and newPasswd [2].
                Assert.Equal(0, ResultCode(client.Exchange(Op(23, Tagged(0, "1.3.6.1.4.1.4203.1.11.1"), Tagged(1, Encode(Seq(Tagged(0, "CN=" + cn.ToUpperInvariant() + "," + Users), Tagged(2, "Pa55word"))))), 24).Last()));
                // A bulk add is checked against the entries its handler loaded by their exact DNs; the store refuses it.
                Assert.Equal(0, ResultCode(client.Exchange(Op(23, Tagged(0, "1.3.6.1.1.17.1"), Tagged(1, Encode(Seq(new Asn1OctetString("1.3.6.1.1.17.1"))))), 24).Last()));
                // A bulk update adding the upper-case DN, then the end of the bulk. Their results
                // are not checked; the search after them must still find one entry.
                client.Exchange(Op(23, Tagged(0, "1.3.6.1.1.17.5"), Tagged(1, Encode(Seq(new Asn1Integer(1), Seq(Seq(Op(8, upper, Seq(Attribute("cn", cn.ToUpperInvariant()))))))))), 24);
                client.Exchange(Op(23, Tagged(0, "1.3.6.1.1.17.3"), Tagged(1, Encode(Seq(new Asn1Integer(2))))), 24);
                Assert.Single(client.Search(Users, 2, Filter(3, "cn", cn)).Where(message => message[1].Identifier.Tag == 4));
            }
            using (var client = new LdapTestClient(_Gateway.Port))
            {
                // A new connection binds with lower-case cn= and the upper-case name, using the
                // password set above.
                Assert.Equal(0, client.Bind("cn=" + cn.ToUpperInvariant() + "," + Users, "Pa55word"));
            }
        }

        [Fact]
        public void BulkUpdate_AppliesTheOperationsOfATransaction()
        {
            var cn = NewName();
            using (var client = _Gateway.Connect())
            {
                // Starts the bulk update (OID 1.3.6.1.1.17.1), whose value names that same OID.
                Assert.Equal(0, ResultCode(client.Exchange(Op(23, Tagged(0, "1.3.6.1.1.17.1"), Tagged(1, Encode(Seq(new Asn1OctetString("1.3.6.1.1.17.1"))))), 24).Last()));
                var add = Op(8, new Asn1OctetString("CN=" + cn + "," + Users), Seq(Attribute("cn", cn), Attribute("sn", "Bulk")));
                // The update value is sequence number 1 followed by the list of operations, each
                // wrapped in its own sequence.
                var update = Encode(Seq(new Asn1Integer(1), Seq(Seq(add))));
                Assert.Equal(0, ResultCode(client.Exchange(Op(23, Tagged(0, "1.3.6.1.1.17.5"), Tagged(1, update)), 24).Last()));
                // The end request (1.3.6.1.1.17.3) carries sequence number 2, one past the single
                // update.
                Assert.Equal(0, ResultCode(client.Exchange(Op(23, Tagged(0, "1.3.6.1.1.17.3"), Tagged(1, Encode(Seq(new Asn1Integer(2))))), 24).Last()));
                Assert.Single(client.Search(Users, 2, Filter(3, "cn", cn)).Where(message => message[1].Identifier.Tag == 4));
            }
        }

        [Fact]
        public void BulkUpdate_AppliesTwoModificationsOfOneEntryInOnePage()
        {
            var cn = NewName();
            var dn = new Asn1OctetString("CN=" + cn + "," + Users);
            using (var client = _Gateway.Connect())
            {
                AddUser(client, cn);
                Assert.Equal(0, ResultCode(client.Exchange(Op(23, Tagged(0, "1.3.6.1.1.17.1"), Tagged(1, Encode(Seq(new Asn1OctetString("1.3.6.1.1.17.1"))))), 24).Last()));
                var first = Op(6, dn, Seq(Seq(new Asn1Enumerated(2), Attribute("sn", "First"))));
                var second = Op(6, dn, Seq(Seq(new Asn1Enumerated(2), Attribute("sn", cn))));
                // Two replaces of sn on one entry in one update. The search for sn equal to cn
                // finds the entry only if the second replace ran after the first.
                var update = Encode(Seq(new Asn1Integer(1), Seq(Seq(first), Seq(second))));
                Assert.Equal(0, ResultCode(client.Exchange(Op(23, Tagged(0, "1.3.6.1.1.17.5"), Tagged(1, update)), 24).Last()));
                Assert.Equal(0, ResultCode(client.Exchange(Op(23, Tagged(0, "1.3.6.1.1.17.3"), Tagged(1, Encode(Seq(new Asn1Integer(2))))), 24).Last()));
                Assert.Single(client.Search(Users, 2, Filter(3, "sn", cn)).Where(message => message[1].Identifier.Tag == 4));
            }
        }

        [Fact]
        public void PasswordModify_SetsAPasswordTheEntryCanBindWith()
        {
            var cn = NewName();
            var dn = "CN=" + cn + "," + Users;
            using (var client = _Gateway.Connect())
            {
                AddUser(client, cn);
                // userIdentity [0] and newPasswd [2]; no old password is sent.
                var value = Encode(Seq(Tagged(0, dn), Tagged(2, "Pa55word")));
                Assert.Equal(0, ResultCode(client.Exchange(Op(23, Tagged(0, "1.3.6.1.4.1.4203.1.11.1"), Tagged(1, value)), 24).Last()));
            }
            // Binds on a new connection, so the new password is checked rather than the admin
            // session.
            using (var client = new LdapTestClient(_Gateway.Port))
            {
                Assert.Equal(0, client.Bind(dn, "Pa55word"));
            }
        }

        [Fact]
        public void ModifyPassword_AReplaceSetsThePassword()
        {
            var cn = NewName();
            var dn = "CN=" + cn + "," + Users;
            using (var client = _Gateway.Connect())
            {
                AddUser(client, cn);
                // Replacing userPassword through a plain modify also sets the password used for
                // binds.
                var reset = Seq(Seq(new Asn1Enumerated(2), Attribute("userPassword", "Pa55word")));
                Assert.Equal(0, ResultCode(client.Exchange(Op(6, new Asn1OctetString(dn), reset), 7).Last()));
            }
            using (var client = new LdapTestClient(_Gateway.Port))
            {
                Assert.Equal(0, client.Bind(dn, "Pa55word"));
            }
        }

        [Fact]
        public void StartTLS_WithoutACertificateIsRefused()
        {
            using (var client = new LdapTestClient(_Gateway.Port))
            {
                // StartTLS (OID 1.3.6.1.4.1.1466.20037) with no certificate configured gets 53,
                // unwillingToPerform.
                Assert.Equal(53, ResultCode(client.Exchange(Op(23, Tagged(0, "1.3.6.1.4.1.1466.20037")), 24).Last()));
            }
        }
        /// <summary>
        /// The service started the README way with a certificate, in a process of its own: a session whose TLS layer
        /// breaks would otherwise keep its connection reading (and logging) without end.
        /// </summary>
        [Fact]
        public void StartTLS_ATlsLayerTheClientGivesUpOnEndsTheSession()
        {
            var baseDirectory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // The service's build output, found relative to this test's output directory by the
            // same last two folder names.
            var service = Path.Combine(baseDirectory.FullName, "..", "..", "..", "..", "Elmerio.IdentityBroker.Service", "bin", baseDirectory.Parent.Name, baseDirectory.Name);
            var directory = Path.Combine(Path.GetTempPath(), "ib-service-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(directory);
            SlapdFixture.Run("openssl", $"req -x509 -newkey rsa:2048 -nodes -days 1 -subj /CN=127.0.0.1 -keyout {directory}/gw.key -out {directory}/gw.crt");
            SlapdFixture.Run("openssl", $"pkcs12 -export -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1 -passout pass: -inkey {directory}/gw.key -in {directory}/gw.crt -out {directory}/gateway.pfx");
            var configuration = XDocument.Load(Path.Combine(service, "IdentityBroker.config.xml"));
            var port = SlapdFixture.FreePort();
            // The service's own configuration with only the LDAP port changed, saved in the
            // temporary directory passed to the service.
            configuration.Root.Element("LDAPEngine").Element("ConnectionDetails").SetAttributeValue("port", port);
            configuration.Save(Path.Combine(directory, "IdentityBroker.config.xml"));
            var process = Process.Start(new ProcessStartInfo("mono", $"{Path.Combine(service, "Elmerio.IdentityBroker.Service.exe")} {directory}/IdentityBroker.config.xml") { UseShellExecute = false, RedirectStandardOutput = true });
            try
            {
                LdapTestClient client = null;
                // Retries the connection until the service listens, for up to 30 seconds.
                Assert.True(SpinWait.SpinUntil(() => { try { client = new LdapTestClient(port); return true; } catch (SocketException) { return false; } }, 30000));
                using (client)
                {
                    // As ldapsearch -ZZ does with a certificate it does not trust: the handshake completes, then the
                    // client unbinds in plain text and stops sending.
                    Assert.Equal(0, ResultCode(client.Exchange(Op(23, Tagged(0, "1.3.6.1.4.1.1466.20037")), 24).Last()));
                    // Accepts any certificate, and leaveInnerStreamOpen keeps the raw stream
                    // usable after the handshake.
                    new SslStream(client.Stream, true, (sender, cert, chain, errors) => true).AuthenticateAsClient("127.0.0.1");
                    // Sent on the raw stream, not through the SslStream, so the server's TLS layer
                    // receives plain bytes.
                    client.Send(Op(2));
                    client.EndSending();
                    // The server must close the connection within the read timeout.
                    Assert.True(client.IsClosed());
                }
            }
            finally
            {
                // Kills the service whatever the outcome and waits for it to exit before its
                // directory is deleted.
                process.Kill();
                process.WaitForExit();
                Directory.Delete(directory, true);
            }
        }

        [Fact]
        public void Bind_RefusesOtherVersionsAndSasl()
        {
            using (var client = new LdapTestClient(_Gateway.Port))
            {
                // Version 2 is refused with 2, protocolError.
                Assert.Equal(2, ResultCode(client.Exchange(Op(0, new Asn1Integer(2), new Asn1OctetString(GatewayFixture.AdminDN), Tagged(0, GatewayFixture.AdminPassword)), 1).Last()));
                // SASL credentials [3] naming DIGEST-MD5 get 7, authMethodNotSupported.
                var sasl = new Asn1Sequence(new Asn1Identifier(Asn1Identifier.Context, true, 3));
                sasl.Add(new Asn1OctetString("DIGEST-MD5"));
                Assert.Equal(7, ResultCode(client.Exchange(Op(0, new Asn1Integer(3), new Asn1OctetString(string.Empty), sasl), 1).Last()));
            }
        }

        [Fact]
        public void Add_NeedsModifyAccess()
        {
            using (var client = _Gateway.Connect(GatewayFixture.ReaderDN, GatewayFixture.ReaderPassword))
            {
                // An add by the Read-level user gets 50, insufficientAccessRights.
                Assert.Equal(50, AddUser(client, NewName()));
            }
        }

        [Fact]
        public void Configuration_AnAddressThatFailsToBindGivesBackTheOldOne()
        {
            // Both listeners hold their ports, so the gateway can bind neither of them.
            var oldPort = new TcpListener(IPAddress.Loopback, 0);
            var newPort = new TcpListener(IPAddress.Loopback, 0);
            oldPort.Start();
            newPort.Start();
            try
            {
                var port = ((IPEndPoint)oldPort.LocalEndpoint).Port;
                var next = new LDAPEngineConfiguration("127.0.0.1", ((IPEndPoint)newPort.LocalEndpoint).Port, 100);
                // The gateway starts on a port already taken, so it stays disabled; the new port is taken too.
                using (var gateway = new GatewayFixture(port))
                {
                    // Switching to a taken port throws, and the engine keeps the old port and its
                    // disabled status.
                    Assert.ThrowsAny<SocketException>(() => gateway.Engine.Configuration = next);
                    Assert.Equal(port, gateway.Engine.Configuration.PortNumber);
                    Assert.Equal(LDAPEndpointStatus.Disabled, gateway.Engine.GetLDAPEndpointStatus());

                    // With the old port freed, the failed switch to the still-taken new port falls
                    // back to the old one, which now binds, so the endpoint is enabled and answers
                    // searches.
                    oldPort.Stop();
                    Assert.ThrowsAny<SocketException>(() => gateway.Engine.Configuration = next);
                    Assert.Equal(LDAPEndpointStatus.Enabled, gateway.Engine.GetLDAPEndpointStatus());
                    using (var client = gateway.Connect())
                    {
                        Assert.Equal(0, ResultCode(client.Search(Users, 2, Present("objectClass")).Last()));
                    }
                }
            }
            finally
            {
                oldPort.Stop();
                newPort.Stop();
            }
        }

        [Fact]
        public void Search_RefusesUnknownCookiesAndUnsupportedCriticalControls()
        {
            using (var client = _Gateway.Connect())
            {
                var search = Op(3, new Asn1OctetString(Users), new Asn1Enumerated(2), new Asn1Enumerated(0), new Asn1Integer(0), new Asn1Integer(0), Asn1Boolean.False, Present("objectClass"), Seq());
                // A paged control with size 5 and a random cookie that no search issued gets 53,
                // unwillingToPerform.
                var stale = Seq(Seq(new Asn1OctetString("1.2.840.113556.1.4.319"), new Asn1OctetString(Encode(Seq(new Asn1Integer(5), new Asn1OctetString(Guid.NewGuid().ToString()))))));
                stale.Identifier = new Asn1Identifier(Asn1Identifier.Context, true, 0);
                Assert.Equal(53, ResultCode(client.Exchange(search, 5, stale).Last()));
                // A server-side sort control (OID 1.2.840.113556.1.4.473) marked critical and
                // sorting by cn gets 12, unavailableCriticalExtension.
                var sort = Seq(Seq(new Asn1OctetString("1.2.840.113556.1.4.473"), Asn1Boolean.True, new Asn1OctetString(Encode(Seq(Seq(new Asn1OctetString("cn")))))));
                sort.Identifier = new Asn1Identifier(Asn1Identifier.Context, true, 0);
                Assert.Equal(12, ResultCode(client.Exchange(search, 5, sort).Last()));
            }
        }
    }
}
