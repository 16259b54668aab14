using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The LDAP gateway engine.</summary>
    public interface ILDAPEngine : IElmerioEnginePlugIn
    {
        /// <summary>The endpoint and bulk settings; setting it saves them and rebinds when the endpoint changed.</summary>
        ILDAPEngineConfiguration Configuration { get; set; }

        /// <summary>The search controls the engine supports.</summary>
        HashSet<ObjectIdentifier> SupportedSearchControls { get; }

        /// <summary>The connected clients.</summary>
        IEnumerable<BasicLDAPConnectionInformation> GetActiveConnections();

        /// <summary>Whether the endpoint listens.</summary>
        LDAPEndpointStatus GetLDAPEndpointStatus();

        /// <summary>Enables or disables the endpoint.</summary>
        void UpdateLDAPEndpointStatus(LDAPEndpointStatus endpointStatus);
    }

    /// <summary>The engine's settings.</summary>
    public interface ILDAPEngineConfiguration
    {
        /// <summary>"localhost" or a numeric IP address.</summary>
        string IPAddress { get; }

        /// <summary>The TCP port.</summary>
        int PortNumber { get; }

        /// <summary>The most operations one bulk update may carry.</summary>
        int MaxOperations { get; }
    }

    /// <summary>The engine's settings.</summary>
    public class LDAPEngineConfiguration : ILDAPEngineConfiguration
    {
        /// <summary>Creates the settings.</summary>
        public LDAPEngineConfiguration(string ipAddress, int portNumber, int maxOperations)
        {
            IPAddress = ipAddress;
            PortNumber = portNumber;
            MaxOperations = maxOperations;
        }

        /// <inheritdoc />
        public string IPAddress { get; private set; }

        /// <inheritdoc />
        public int PortNumber { get; private set; }

        /// <inheritdoc />
        public int MaxOperations { get; private set; }
    }

    /// <summary>Whether the endpoint listens.</summary>
    public enum LDAPEndpointStatus
    {
        /// <summary>Listening.</summary>
        Enabled,
        /// <summary>Not listening.</summary>
        Disabled
    }

    /// <summary>A connected client.</summary>
    public class BasicLDAPConnectionInformation
    {
        /// <summary>Creates the information.</summary>
        public BasicLDAPConnectionInformation(DateTime initialConnectTime, string address)
        {
            InitialConnectTime = initialConnectTime;
            Address = address;
        }

        /// <summary>When the client connected (UTC).</summary>
        public DateTime InitialConnectTime { get; private set; }

        /// <summary>The client's address.</summary>
        public string Address { get; private set; }
    }

    /// <summary>The key of the LDAP engine plug-in.</summary>
    public class LDAPEnginePlugInKey : ElmerioEnginePlugInKeyBase<LDAPEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "LDAPEngine"; }
        }
    }

    /// <summary>One client connection.</summary>
    public interface ILDAPConnection : IDisposable
    {
        /// <summary>Reads and answers messages until the client goes.</summary>
        void Start(object obj = null);

        /// <summary>Whether the client is still connected.</summary>
        bool IsConnectionAvailable { get; }

        /// <summary>The client's address.</summary>
        string Address { get; }

        /// <summary>When the client connected (UTC).</summary>
        DateTime InitialConnectTime { get; }

        /// <summary>Closes the connection.</summary>
        void CloseConnection();

        /// <summary>Cancels the handling of a message.</summary>
        void AbandonResponse(int messageId);
    }

    /// <summary>Creates client connections.</summary>
    public interface ILDAPConnectionFactory
    {
        /// <summary>Creates the connection.</summary>
        ILDAPConnection CreateComponent(ILDAPConnectionFactoryInformation factoryInformation);
    }

    /// <summary>What a connection is made from.</summary>
    public interface ILDAPConnectionFactoryInformation
    {
        /// <summary>The accepted client.</summary>
        TcpClient TcpClient { get; }
        /// <summary>The engine.</summary>
        ILDAPEngine LDAPEngine { get; }
        /// <summary>The adapters.</summary>
        IAdapterEngine AdapterEngine { get; }
        /// <summary>The change log.</summary>
        IChangeLogEngine ChangeLogEngine { get; }
        /// <summary>The handler factories.</summary>
        ILDAPRequestHandlerFactoryRepository HandlerFactoryRepository { get; }
        /// <summary>The paged searches of all connections.</summary>
        IDictionary<Guid, IStoredSearchResults> CurrentSearchRequests { get; }
        /// <summary>The message service.</summary>
        IAsyncNotificationMessageService MessageService { get; }
        /// <summary>The branding.</summary>
        IElmerioBranding Branding { get; }
    }

    /// <summary>Handles one kind of request.</summary>
    public interface ILDAPRequestHandler
    {
        /// <summary>Handles the request and gives the messages to send back.</summary>
        Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token);

        /// <summary>The reports of the handling, when there are any.</summary>
        bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports);

        /// <summary>The answer when the user's access level is too low.</summary>
        RfcLdapResult InsufficientAccessResponse(Exception exception);
    }

    /// <summary>Creates handlers and their notification factories.</summary>
    public interface ILDAPRequestHandlerFactory<in TInformation>
    {
        /// <summary>Creates the handler.</summary>
        ILDAPRequestHandler CreateComponent(TInformation factoryInformation);

        /// <summary>Creates the notification factory of one request.</summary>
        ILDAPEngineNotificationFactory CreateNotificationFactory(IRfcLdapMessage message, TInformation factoryInformation);
    }

    /// <summary>The handler factories by request type.</summary>
    public interface ILDAPRequestHandlerFactoryRepository
    {
        /// <summary>The factory of a request type; throws when there is none.</summary>
        ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> GetValue(LogicalRequestType requestType);

        /// <summary>The factory of a request type, when there is one.</summary>
        bool TryGetValue(LogicalRequestType requestType, out ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> factory);
    }

    /// <summary>What a handler is made from.</summary>
    public interface IRequestHandlerFactoryInformation
    {
        /// <summary>The message service.</summary>
        INotificationMessageService MessageService { get; }
        /// <summary>The branding.</summary>
        IElmerioBranding Branding { get; }
        /// <summary>The user of the connection.</summary>
        string User { get; }
        /// <summary>The connection.</summary>
        ILDAPConnection Connection { get; }
        /// <summary>The adapters.</summary>
        IAdapterEngine AdapterEngine { get; }
        /// <summary>The engine.</summary>
        ILDAPEngine LDAPEngine { get; }
        /// <summary>The paged searches.</summary>
        IDictionary<Guid, IStoredSearchResults> CurrentSearchRequests { get; }
        /// <summary>The change log.</summary>
        IChangeLogEngine ChangeLogEngine { get; }
        /// <summary>The connection's bulk transaction.</summary>
        ILDAPBulkTransaction BulkTransaction { get; }
    }

    /// <summary>The periodic clean-up message of the engine.</summary>
    public interface ILDAPCleanup : INotificationMessage
    {
    }

    /// <summary>An LBURP transaction of a connection.</summary>
    public interface ILDAPBulkTransaction
    {
        /// <summary>The most operations per update.</summary>
        int MaxOperations { get; }
        /// <summary>When the transaction started.</summary>
        DateTime TimeCreated { get; }
        /// <summary>When a request was last queued.</summary>
        DateTime TimeLastUpdated { get; }
        /// <summary>The next sequence number to process.</summary>
        int NextSequenceNumber { get; }
        /// <summary>Whether a transaction is open.</summary>
        bool IsActive { get; }
        /// <summary>The reports of the transaction.</summary>
        IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> TransactionReports { get; }
        /// <summary>Takes the queued requests that follow in sequence.</summary>
        IEnumerable<KeyValuePair<int, Tuple<int, IQueuableBulkRequest>>> GetAllSequentialRequests();
        /// <summary>Queues a request; true when it is the next in sequence.</summary>
        bool StoreAndCheckSequenceNumber(IQueuableBulkRequest request, int messageId);
        /// <summary>Opens a transaction.</summary>
        void StartTransaction();
        /// <summary>Closes the transaction.</summary>
        void EndTransaction();
    }

    /// <summary>A handler that can also run as one operation of a bulk update.</summary>
    public interface ILDAPBulkRequestHandler : ILDAPRequestHandler
    {
        /// <summary>Checks the DN and adapter; gives the DN of an add.</summary>
        IDistinguishedName FirstPassValidation(RequestHandlers.IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports);

        /// <summary>Checks the entries the operation needs.</summary>
        void SecondPassValidation(RequestHandlers.IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports, bool isPrepop = false);

        /// <summary>Builds the entity the operation saves.</summary>
        void ApplyTransformation(RequestHandlers.IHandleRequestCoreRequest request, IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> opReports);
    }

    /// <summary>Turns a bulk update into its operations.</summary>
    public interface IBulkUpdateRequestToCoreRequestCollectionConverter : IValueAdapter<IEnumerable<RequestHandlers.IHandleRequestCoreRequest>, IRfcBulkUpdateRequest>
    {
    }

    /// <summary>Turns handled operations into the failures of an update response.</summary>
    public interface ICoreRequestCollectionToOperationResultListConverter : IValueAdapter<IRfcBulkUpdateResponseOperationResultList, IEnumerable<RequestHandlers.IHandleRequestCoreRequest>>
    {
    }

    /// <summary>Builds a new entity from a request.</summary>
    public interface ILDAPRequestToEntityNewEntityConverter<in TRequest> : IValueAdapter<IAdapterEntity, TRequest>
    {
    }

    /// <summary>Builds a changed entity from a request and the stored entity.</summary>
    public interface ILDAPRequestToEntityFromEntityConverter<in TRequest>
    {
        /// <summary>The changed copy of the entity.</summary>
        IAdapterEntity Transform(TRequest request, IAdapterEntity origEntity);
    }

    /// <summary>A paged search kept between pages.</summary>
    public interface IStoredSearchResults : IEnumerator<ISearchRequestItem>
    {
        /// <summary>Whether a page was read recently.</summary>
        bool Active { get; set; }
        /// <summary>The request that started the search.</summary>
        IRfcRequest InitalRequest { get; }
        /// <summary>When a page was last read.</summary>
        DateTime LastAccess { get; }
        /// <summary>The reports of the search.</summary>
        IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> Reports { get; }
    }

    /// <summary>One result of a search.</summary>
    public interface ISearchRequestItem
    {
        /// <summary>The entry to send.</summary>
        IRfcSearchResultEntry GetLDAPMessageFromItem();
    }

    /// <summary>An adapter entity found by a search.</summary>
    public class EntitySearchRequestItem : ISearchRequestItem
    {
        private readonly RfcAttributeSelection _Attributes;

        /// <summary>Creates the item.</summary>
        public EntitySearchRequestItem(IAdapterEntity entity, RfcAttributeSelection attributes, bool hasNextPage)
        {
            Entity = entity;
            _Attributes = attributes;
            HasNextPage = hasNextPage;
        }

        /// <summary>The entity.</summary>
        public IAdapterEntity Entity { get; private set; }

        /// <summary>Whether more results follow.</summary>
        public bool HasNextPage { get; private set; }

        /// <inheritdoc />
        public IRfcSearchResultEntry GetLDAPMessageFromItem()
        {
            return new EntityToLDAPEntryConverter(_Attributes, Elmerio.IdentityBroker.Entity.Schema.EntitySchemas.Get(Entity.PartitionId)).Transform(Entity);
        }
    }

    /// <summary>The subschema entry found by a schema search.</summary>
    public class SchemaSearchItem : ISearchRequestItem
    {
        private readonly RfcSearchResultEntry _Entry;

        /// <summary>Creates the item.</summary>
        public SchemaSearchItem(RfcSearchResultEntry entry)
        {
            _Entry = entry;
        }

        /// <inheritdoc />
        public IRfcSearchResultEntry GetLDAPMessageFromItem()
        {
            return _Entry;
        }
    }

    /// <summary>Builds the root DSE entry.</summary>
    public interface IRootDSEGenerator : IDisposable
    {
        /// <summary>The entry with the requested attributes.</summary>
        IRfcSearchResultEntry BuildRootDseEntry(HashSet<string> attributes);
    }

    /// <summary>One change of a change log item, split into its parts.</summary>
    public interface IChangeFormatConvertionInformation
    {
        /// <summary>The schema field, or null for attributes outside the schema.</summary>
        IEntitySchemaFieldDefinition FieldDefinition { get; }
        /// <summary>The field name.</summary>
        string FieldName { get; }
        /// <summary>The separator: ":+ ", ":= ", ":- " or ":-".</summary>
        string Seperator { get; }
        /// <summary>The value.</summary>
        string Value { get; }
        /// <summary>The previous value of a replace.</summary>
        string OldValue { get; }
    }

    /// <summary>The value types the change log formats test.</summary>
    public static class EntityValueTypes
    {
        /// <summary>Binary values (base64 in the change log).</summary>
        public const ZenmeDor.ValueType Binary = ZenmeDor.ValueType.Binary;
    }

    /// <summary>An LDAP failure with the result code to answer with.</summary>
    public class ElmerioLDAPException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public ElmerioLDAPException(string message, RfcLDAPResultCode resultCode)
            : base(message)
        {
            ResultCode = resultCode;
        }

        /// <summary>The result code.</summary>
        public RfcLDAPResultCode ResultCode { get; private set; }
    }

    /// <summary>A modify that cannot be applied.</summary>
    public class LDAPModifyException : ElmerioLDAPException
    {
        /// <summary>Creates the exception.</summary>
        public LDAPModifyException(string message, RfcLDAPResultCode resultCode)
            : base(message, resultCode)
        {
        }
    }

    /// <summary>A modify DN that cannot be applied.</summary>
    public class LDAPModifyDNException : ElmerioLDAPException
    {
        /// <summary>Creates the exception.</summary>
        public LDAPModifyDNException(string message, RfcLDAPResultCode resultCode)
            : base(message, resultCode)
        {
        }
    }

    /// <summary>The user lacks the access a request needs, or gave wrong credentials.</summary>
    public class ElmerioSecurityException : Exception
    {
        /// <summary>Creates the exception.</summary>
        public ElmerioSecurityException(string message)
            : base(message)
        {
        }
    }
}
