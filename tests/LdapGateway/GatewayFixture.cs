/*
 * Hosts the LDAP gateway in-process for tests and gives them a raw BER client to talk to it.
 * GatewayFixture writes an XML configuration with two users and two adapters to a temporary file
 * and builds the configuration, change log, adapter and security engines over it. It hands them,
 * keyed by plug-in key, to LDAPEnginePlugInFactory, then initializes and starts the resulting
 * engine on a loopback port; Dispose stops it and deletes the file. LdapTestClient numbers its
 * messages, writes them to one TCP stream and decodes the replies one at a time, so a caller must
 * read every reply in order.
 */
extern alias gateway;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Xml.Linq;
using ZenmeDor;
using gateway::Elmerio.IdentityBroker;
using gateway::Elmerio.IdentityBroker.Configuration.Extensions;
using gateway::Elmerio.IdentityBroker.Security;
using gateway::Elmerio.Product.IdentityBroker;
using gateway::Elmerio.Product.IdentityBroker.Adapters;
using gateway::Elmerio.Product.IdentityBroker.ChangeLog.Entity;

namespace Security.Tests.LdapGateway
{
    /// <summary>
    /// Starts the LDAP gateway as the service host does (LDAPEnginePlugInFactory over in-memory engines)
    /// on a free loopback port, and talks to it in BER over TCP.
    /// </summary>
    public sealed class GatewayFixture : IDisposable
    {
        /// <summary>
        /// The admin has Administrator level and may write; the reader has Read level, which tests
        /// use for searches and to see writes refused.
        /// </summary>
        public const string AdminDN = "cn=admin,dc=IdentityBroker";
        public const string AdminPassword = "Secret123";
        public const string ReaderDN = "cn=reader,dc=IdentityBroker";
        public const string ReaderPassword = "Reader123";

        private readonly string _ConfigurationPath;
        private readonly IElmerioEnginePlugIn _Engine;

        /// <summary>
        /// Picks a free port first, then chains to the port constructor.
        /// </summary>
        public GatewayFixture()
            : this(FreePort())
        {
        }

        /// <summary>Starts the gateway on the given loopback port.</summary>
        internal GatewayFixture(int port)
        {
            Port = port;
            // A GUID in the file name keeps fixtures that run at the same time from sharing one
            // configuration file.
            _ConfigurationPath = Path.Combine(Path.GetTempPath(), "ib-gateway-" + Guid.NewGuid().ToString("N") + ".xml");
            // Passwords are stored as SecurityEngine.Hash of the plain text. Each adapter's
            // containerName gives the OU the tests address (OU=Users and OU=Groups under
            // DC=IdentityBroker), and dnTemplate names its entries by cn. The required cn and the
            // Integer employeeNumber are what the schema test reads back.
            new XElement("IdentityBroker",
                new XElement("SecurityEngine",
                    new XElement("User", new XAttribute("name", AdminDN), new XAttribute("passwordSha256", SecurityEngine.Hash(AdminPassword)), new XAttribute("level", "Administrator")),
                    new XElement("User", new XAttribute("name", ReaderDN), new XAttribute("passwordSha256", SecurityEngine.Hash(ReaderPassword)), new XAttribute("level", "Read"))),
                new XElement("AdapterEngine",
                    new XElement("Adapter", new XAttribute("id", Guid.NewGuid()), new XAttribute("containerName", "Users"), new XAttribute("objectClass", "person"), new XAttribute("dnTemplate", "CN={cn}"),
                        new XElement("Field", new XAttribute("name", "cn"), new XAttribute("required", true)),
                        new XElement("Field", new XAttribute("name", "sn")),
                        new XElement("Field", new XAttribute("name", "mail"), new XAttribute("multiValued", true)),
                        new XElement("Field", new XAttribute("name", "employeeNumber"), new XAttribute("type", "Integer"))),
                    new XElement("Adapter", new XAttribute("id", Guid.NewGuid()), new XAttribute("containerName", "Groups"), new XAttribute("objectClass", "groupOfNames"), new XAttribute("dnTemplate", "CN={cn}"),
                        new XElement("Field", new XAttribute("name", "cn"), new XAttribute("required", true)),
                        new XElement("Field", new XAttribute("name", "member"), new XAttribute("type", "DistinguishedName"), new XAttribute("multiValued", true)))),
                new XElement("LDAPEngine",
                    new XElement("ConnectionDetails", new XAttribute("host", "127.0.0.1"), new XAttribute("port", Port)),
                    new XElement("BulkUpdateConfiguration", new XAttribute("maxOperations", 100)))).Save(_ConfigurationPath);

            // The message service is kept on the fixture so tests can subscribe to gateway events
            // and deliver queued messages.
            MessageService = new AsyncNotificationMessageServiceDecorator(new NotificationMessageService());
            var configurationEngine = new XmlConfigurationEngine(_ConfigurationPath, MessageService);
            var changeLogEngine = new ChangeLogEngine();
            // The adapter and security engines each read their own element of the configuration
            // root, and the adapter engine is given the change log engine.
            var adapterEngine = new AdapterEngine(configurationEngine.Root.Element("AdapterEngine"), changeLogEngine, MessageService);
            // The LDAP factory finds its collaborators by these singleton keys.
            var plugIns = new Dictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn>
            {
                { SingletonBase<AdapterEnginePlugInKey>.Instance, adapterEngine },
                { SingletonBase<ConfigurationEnginePlugInKey>.Instance, configurationEngine },
                { SingletonBase<ChangeLogEnginePlugInKey>.Instance, changeLogEngine },
                { SingletonBase<SecurityEnginePlugInKey>.Instance, new SecurityEngine(configurationEngine.Root.Element("SecurityEngine"), Path.GetTempPath(), adapterEngine) }
            };
            _Engine = new LDAPEnginePlugInFactory().CreateComponent(new ElmerioEnginePlugInFactoryInformation<IIdentityBrokerBranding>(
                plugIns, new ScheduleComposite(), MessageService, new IdentityBrokerBranding("Elmerio", "Elmerio Identity Broker")));
            // Initialize runs before Start; Start makes the engine listen on Port.
            _Engine.Initialize();
            _Engine.Start();
        }

        public int Port { get; private set; }

        public ILDAPEngine Engine
        {
            get { return (ILDAPEngine)_Engine; }
        }

        public IAsyncNotificationMessageService MessageService { get; private set; }

        /// <summary>The number of client connections the gateway holds open.</summary>
        public int OpenConnections
        {
            // Counts the engine's active connections each time the property is read, so a test can
            // watch the number change.
            get { return ((ILDAPEngine)_Engine).GetActiveConnections().Count(); }
        }

        private static int FreePort()
        {
            // Binding port 0 lets the system pick a free loopback port; the listener is stopped
            // again so the gateway can bind that number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public LdapTestClient Connect(string dn = AdminDN, string password = AdminPassword)
        {
            var client = new LdapTestClient(Port);
            // With a null DN the client is returned unbound; otherwise a failed bind throws with
            // its result code, so tests start from a working session.
            if (dn != null)
            {
                var result = client.Bind(dn, password);
                if (result != 0) throw new InvalidOperationException("bind " + result);
            }
            return client;
        }

        public void Dispose()
        {
            _Engine.Stop();
            _Engine.Dispose();
            File.Delete(_ConfigurationPath);
        }
    }

    /// <summary>A minimal LDAP client: writes requests with the gateway's own BER types, reads responses as elements.</summary>
    public sealed class LdapTestClient : IDisposable
    {
        private readonly TcpClient _Client;
        private readonly Stream _Stream;
        /// <summary>
        /// The last message id sent; Send increments it before use, so ids start at 1.
        /// </summary>
        private int _MessageId;

        public LdapTestClient(int port)
        {
            _Client = new TcpClient();
            _Client.Connect(IPAddress.Loopback, port);
            // Reads wait at most 10 seconds, and IsClosed also uses this value as its limit.
            _Client.ReceiveTimeout = 10000;
            _Stream = _Client.GetStream();
        }

        public Stream Stream
        {
            get { return _Stream; }
        }

        /// <summary>
        /// Builds an application-class constructed element with the given tag, the form of most
        /// LDAP protocolOps, such as 3 for SearchRequest and 8 for AddRequest.
        /// </summary>
        public static Asn1Sequence Op(int tag, params Asn1Object[] parts)
        {
            var op = new Asn1Sequence(new Asn1Identifier(Asn1Identifier.Application, true, tag));
            foreach (var part in parts) op.Add(part);
            return op;
        }

        public static Asn1Sequence Seq(params Asn1Object[] parts)
        {
            return new Asn1Sequence(parts);
        }

        /// <summary>
        /// Universal tag 17, constructed, is the BER SET, used here for the value sets of
        /// attributes.
        /// </summary>
        public static Asn1Sequence Set(params Asn1Object[] parts)
        {
            var set = new Asn1Sequence(new Asn1Identifier(Asn1Identifier.Universal, true, 17));
            foreach (var part in parts) set.Add(part);
            return set;
        }

        /// <summary>
        /// A context-class primitive element, such as the simple password [0] of a bind or the
        /// present filter [7].
        /// </summary>
        public static Asn1Object Tagged(int tag, string value)
        {
            return new Asn1OctetString(new Asn1Identifier(Asn1Identifier.Context, false, tag), Encoding.UTF8.GetBytes(value));
        }

        public static Asn1Object Tagged(int tag, byte[] value)
        {
            return new Asn1OctetString(new Asn1Identifier(Asn1Identifier.Context, false, tag), value);
        }

        /// <summary>
        /// Encodes an LDAP Attribute as its type followed by a SET of its values; with no values
        /// the set is empty.
        /// </summary>
        public static Asn1Sequence Attribute(string name, params string[] values)
        {
            return Seq(new Asn1OctetString(name), Set(values.Select(value => (Asn1Object)new Asn1OctetString(value)).ToArray()));
        }

        public static byte[] Encode(Asn1Object value)
        {
            return new LBEREncoder().Encode(value);
        }

        /// <summary>
        /// Wraps op in an LDAPMessage with the next message id and, when given, adds the controls
        /// as the third element. The caller must already have tagged the controls as context [0].
        /// Returns the id used.
        /// </summary>
        public int Send(Asn1Sequence op, Asn1Sequence controls = null)
        {
            var message = Seq(new Asn1Integer(++_MessageId), op);
            if (controls != null) message.Add(controls);
            var bytes = Encode(message);
            _Stream.Write(bytes, 0, bytes.Length);
            return _MessageId;
        }

        /// <summary>Reads the next message: [0] id, [1] protocolOp, [2] controls.</summary>
        public IList<Asn1Element> Read()
        {
            // Blocks until one whole message is decoded from the stream.
            return new LBERDecoder().Decode(_Stream).Children;
        }

        /// <summary>Sends the request and reads responses until one with the tag arrives; gives them all.</summary>
        public List<IList<Asn1Element>> Exchange(Asn1Sequence op, int finalTag, Asn1Sequence controls = null)
        {
            // Reads at least one message; intermediate replies such as search entries stay in the
            // list, and the reply with finalTag is always last.
            Send(op, controls);
            var responses = new List<IList<Asn1Element>>();
            do
            {
                responses.Add(Read());
            }
            while (responses.Last()[1].Identifier.Tag != finalTag);
            return responses;
        }

        /// <summary>The result code of a response that is an LDAPResult.</summary>
        public static int ResultCode(IList<Asn1Element> message)
        {
            // The first child of an LDAPResult is its resultCode: 0 for success, or a code such as
            // 49 for invalidCredentials.
            return message[1].Children[0].AsInt();
        }

        public int Bind(string dn, string password)
        {
            // BindRequest [APPLICATION 0] with version 3, the DN and a simple password [0],
            // answered by BindResponse [APPLICATION 1].
            return ResultCode(Exchange(Op(0, new Asn1Integer(3), new Asn1OctetString(dn), Tagged(0, password)), 1).Last());
        }

        /// <summary>Searches with a present or equality filter and gives the entries' DNs and attributes, and the done message.</summary>
        public List<IList<Asn1Element>> Search(string baseDN, int scope, Asn1Object filter, params string[] attributes)
        {
            // The SearchRequest fields in order are base, scope (0 base, 1 one level, 2 subtree),
            // derefAliases never, no size or time limit, typesOnly false, the filter, and the
            // attribute selection. Reading stops at SearchResultDone [APPLICATION 5].
            return Exchange(Op(3, new Asn1OctetString(baseDN), new Asn1Enumerated(scope), new Asn1Enumerated(0), new Asn1Integer(0), new Asn1Integer(0), Asn1Boolean.False,
                filter, Seq(attributes.Select(name => (Asn1Object)new Asn1OctetString(name)).ToArray())), 5);
        }

        public static Asn1Object Present(string attribute)
        {
            return Tagged(7, attribute);
        }

        public static Asn1Object Filter(int tag, string attribute, string value)
        {
            // A constructed context element holding a type and a value, the shape of the
            // equalityMatch [3] and greaterOrEqual [5] filters.
            var filter = new Asn1Sequence(new Asn1Identifier(Asn1Identifier.Context, true, tag));
            filter.Add(new Asn1OctetString(attribute));
            filter.Add(new Asn1OctetString(value));
            return filter;
        }

        /// <summary>The values of an attribute of a SearchResultEntry.</summary>
        public static string[] Values(IList<Asn1Element> entry, string attribute)
        {
            // entry[1] is the SearchResultEntry and its second child is the attribute list. Names
            // match ignoring case, and the values of every matching attribute are joined, so an
            // absent attribute gives an empty array.
            return entry[1].Children[1].Children
                .Where(pair => string.Equals(pair.Children[0].AsString(), attribute, StringComparison.OrdinalIgnoreCase))
                .SelectMany(pair => pair.Children[1].Children.Select(value => value.AsString()))
                .ToArray();
        }

        public int Add(string dn, params Asn1Sequence[] attributes)
        {
            // AddRequest [APPLICATION 8] with the DN and the attribute list, answered by
            // AddResponse [APPLICATION 9].
            return ResultCode(Exchange(Op(8, new Asn1OctetString(dn), Seq(attributes)), 9).Last());
        }

        /// <summary>Sends nothing more; the server still reads the end of the stream.</summary>
        public void EndSending()
        {
            // Half-closes the socket: the server sees the end of input while this client can still
            // read.
            _Client.Client.Shutdown(SocketShutdown.Send);
        }

        /// <summary>Reads what is left until the server ends the connection; false when it keeps it open past the timeout.</summary>
        public bool IsClosed()
        {
            var reading = Stopwatch.StartNew();
            try
            {
                // The elapsed time is checked only after a byte arrives; a connection that stays
                // open and silent ends the loop with a read-timeout IOException instead.
                while (_Stream.ReadByte() >= 0)
                {
                    if (reading.ElapsedMilliseconds > _Client.ReceiveTimeout) return false;
                }
                return true;
            }
            catch (IOException ex)
            {
                // A reset is a close with our input unread; a timeout is a connection still open.
                return (ex.InnerException as SocketException)?.SocketErrorCode == SocketError.ConnectionReset;
            }
        }

        public void Dispose()
        {
            // Closing the TcpClient also closes the stream taken from it.
            _Client.Close();
        }
    }
}
