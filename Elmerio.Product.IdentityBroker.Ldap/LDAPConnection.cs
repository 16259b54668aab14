using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Notification;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
  /// <summary>
  /// Represents an LDAP client connection.
  /// </summary>
  public class LDAPConnection : ILDAPConnection
  {
    private readonly IAdapterEngine _AdapterEngine;
    /// <summary>
    /// Keyed by LDAP message id so an abandon request can cancel the matching in-flight handler.
    /// </summary>
    private readonly IDictionary<int, CancellationTokenSource> _AsyncResponses;
    private readonly IElmerioBranding _Branding;
    private readonly LDAPBulkTransaction _BulkTransaction;
    private readonly IChangeLogEngine _ChangeLogEngine;
    private readonly IDictionary<Guid, IStoredSearchResults> _CurrentSearchRequests;
    private readonly ILDAPRequestHandlerFactoryRepository _HandlerFactoryRepository;
    private readonly ILDAPEngine _LDAPEngine;
    private readonly IAsyncNotificationMessageService _MessageService;
    private readonly TcpClient _TcpClient;
    private readonly object _WriteLock = new object();
    private bool _IsConfirmedClosed;

    /// <summary>
    /// Creates a new <see cref="LDAPConnection"/> from the supplied <paramref name="tcpClient"/>,
    /// <paramref name="ldapEngine"/>, <paramref name="handlerFactoryRepository"/> and
    /// <paramref name="currentSearchRequests"/>.
    /// </summary>
    /// <param name="tcpClient">The underlying <see cref="TcpClient"/>.</param>
    /// <param name="ldapEngine">The LDAP Engine.</param>
    /// <param name="adapterEngine">The adapter engine.</param>
    /// <param name="changeLogEngine">The change log engine.</param>
    /// <param name="handlerFactoryRepository">The mapping between a <see cref="RfcLdapMessage"/> and a <see cref="ILDAPRequestHandler"/>.</param>
    /// <param name="currentSearchRequests">
    /// The stored search results belonging to the current <see cref="ILDAPEngine"/>, allowing
    /// previous responses to be retrieved.
    /// </param>
    /// <param name="messageService">The message service to be used for notification.</param>
    /// <param name="branding">The branding to be used for notification.</param>
    /// <exception cref="ArgumentNullException">
    /// Raised when <paramref name="ldapEngine"/> or <paramref name="adapterEngine"/> are
    /// <c>null</c>.
    /// </exception>
    public LDAPConnection(TcpClient tcpClient, ILDAPEngine ldapEngine, IAdapterEngine adapterEngine, IChangeLogEngine changeLogEngine, ILDAPRequestHandlerFactoryRepository handlerFactoryRepository, IDictionary<Guid, IStoredSearchResults> currentSearchRequests, IAsyncNotificationMessageService messageService, IElmerioBranding branding)
    {
      if (ldapEngine == null) throw new ArgumentNullException("ldapEngine");
      if (adapterEngine == null) throw new ArgumentNullException("adapterEngine");
      if (messageService == null) throw new ArgumentNullException("messageService");

      _TcpClient = tcpClient;
      _LDAPEngine = ldapEngine;
      _AdapterEngine = adapterEngine;
      _ChangeLogEngine = changeLogEngine;
      _HandlerFactoryRepository = handlerFactoryRepository;
      _CurrentSearchRequests = currentSearchRequests;
      _MessageService = messageService;
      _Branding = branding;

      InitialConnectTime = DateTime.UtcNow;
      Address = _TcpClient.Client.RemoteEndPoint.ToString();
      // Each connection gets its own bulk transaction, capped by the engine's configured operation
      // count.
      _BulkTransaction = new LDAPBulkTransaction(_LDAPEngine.Configuration.MaxOperations);
      _AsyncResponses = new ThreadsafeDictionary<int, CancellationTokenSource>();
    }

    /// <summary>
    /// Gets the address of the instance.
    /// </summary>
    public string Address { get; private set; }

    /// <summary>
    /// Gets the timestamp of the initial connection.
    /// </summary>
    public DateTime InitialConnectTime { get; private set; }

    /// <summary>
    /// Gets a <c>bool</c> indicating if the current <see cref="LDAPConnection"/> has an underlying
    /// connection.
    /// </summary>
    public bool IsConnectionAvailable
    {
      get
      {
        try
        {
          // Reading Connected on a disposed client can throw, which is treated as not available.
          return !_IsConfirmedClosed && _TcpClient != null && _TcpClient.Connected;
        }
        catch (ObjectDisposedException)
        {
          return false;
        }
      }
    }

    /// <summary>
    /// Stores the send <see cref="Stream"/>.
    /// </summary>
    internal Stream Stream { get; set; }

    /// <summary>
    /// Aborts the execution of the concurrent request targeted by the supplied
    /// <paramref name="messageId"/>.
    /// </summary>
    /// <param name="messageId">
    /// The identifier message containing the request which should be aborted.
    /// </param>
    public void AbandonResponse(int messageId)
    {
      CancellationTokenSource source;
      if (_AsyncResponses.TryGetValue(messageId, out source))
      {
        source.Cancel();
      }
    }

    /// <summary>
    /// Initiates a close of the current connection.
    /// </summary>
    /// <remarks>
    /// If the connection isn't confirmed as closed and is attempted to be closed, an exception
    /// does not occur.
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Disposing, exceptions, hmm! OK, OK!")]
    public void CloseConnection()
    {
      // The flag is set before the close so IsConnectionAvailable reports false even if Close
      // throws.
      _IsConfirmedClosed = true;
      try
      {
        _TcpClient.Close();
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Disposes of the current instance, indicating that the underlying connection
    /// may be closed.
    /// </summary>
    public void Dispose()
    {
      CloseConnection();
    }

    /// <summary>
    /// Starts the sending and responding to requests by actively reading from the underlying
    /// <see cref="TcpClient"/>.
    /// </summary>
    public void Start(object obj = null)
    {
      try
      {
        Stream = _TcpClient.GetStream();
        // Messages are read one at a time on this thread, while their handling runs concurrently,
        // so responses can go out in a different order from the requests.
        while (_TcpClient.Connected)
        {
          RfcLdapMessage ldapMessage;
          RfcLdapResult ldapResult;
          if (TryReadMessage(out ldapMessage, out ldapResult))
          {
            RespondToMessageAsync(ldapMessage);
          }
          else if (ldapResult != null)
          {
            // A false result with a null error means an IO failure already closed the connection,
            // so nothing is sent. Otherwise the error goes out as a notice of disconnection, after
            // which the session ends (RFC 4511 4.1.1, 4.4.1): the message framing is lost or the
            // stream (e.g. a TLS layer the client gave up on) can no longer be read.
            RespondToError(ldapResult);
            CloseConnection();
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Posts a response, as an <see cref="IRfcLdapMessage"/>, to the underlying <see cref="Stream"/>.
    /// </summary>
    /// <param name="message">The message to be sent.</param>
    internal void PostResponse(IRfcLdapMessage message)
    {
      // Concurrent handlers call this on one shared stream, so each write is made under the lock.
      byte[] bytes = SupportClass.ToByteArray(message.GetEncoding(new LBEREncoder()));
      lock (_WriteLock)
      {
        Stream.Write(bytes, 0, bytes.Length);
      }
    }

    /// <summary>
    /// Reads a request from the underlying <see cref="ILDAPEngine"/> <see cref="Stream"/>.
    /// </summary>
    /// <returns>
    /// A <see cref="RfcLdapMessage"/> instance, if successful. <c>null</c> otherwise.
    /// </returns>
    /// <remarks>
    /// This method will mutate the underlying <see cref="Stream"/>.
    /// </remarks>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Rethrowing all.")]
    private RfcLdapMessage ReadMessage()
    {
      Asn1Identifier identifier = new Asn1Identifier(Stream);
      // Every LDAP message must start with a SEQUENCE tag; anything else is reported as a protocol
      // error.
      if (identifier.Tag != Asn1Sequence.TAG)
      {
        throw new PoorlyConstructedLDAPMessageException(String.Format(LDAPEngineResources.PoorlyConstructedLdapMessageErrorMessage, LDAPEngineResources.UnparsableTagMessage), RfcLDAPResultCode.ProtocolError);
      }
      // The length is read before the body so the decoder consumes exactly one message from the
      // stream.
      Asn1Length length = new Asn1Length(Stream);

      RfcLdapMessage ldapMessage;
      try
      {
        ldapMessage = new RfcLdapMessage(_AdapterEngine, new LBERDecoder(), Stream, length.Length);
      }
      catch (Exception ex)
      {
        // Decoding failures of any kind become protocol errors, wrapping the original exception.
        throw new PoorlyConstructedLDAPMessageException(String.Format(LDAPEngineResources.PoorlyConstructedLdapMessageErrorMessage, ex.Message), ex, RfcLDAPResultCode.ProtocolError);
      }
      return ldapMessage;
    }

    /// <summary>
    /// Responds with an error.
    /// </summary>
    /// <param name="error">The error.</param>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Shhh!")]
    private void RespondToError(RfcLdapResult error)
    {
      _MessageService.LogError(String.Format(LDAPEngineResources.ClientFailureLogMessage, Address, error.GetErrorMessage().StringValue()), "LDAP Engine", LoggingLevel.Error);
      // This OID marks an unsolicited notice of disconnection, so it is sent with message id 0 as
      // the protocol requires for unsolicited messages.
      RfcExtendedResponse extendedResponse = new RfcExtendedResponse(error, new RfcLdapOID("1.3.6.1.4.1.1466.20036"), null);
      RfcLdapMessage message = new RfcLdapMessage(extendedResponse, 0, null);
      // A send failure here is swallowed, because the connection may already be broken and the
      // error has been logged.
      try
      {
        PostResponse(message);
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Asynchronously responds to a request.
    /// </summary>
    /// <param name="ldapMessage">The message.</param>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Going to log it.")]
    [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Can't be bovvered.")]
    private async void RespondToMessageAsync(RfcLdapMessage ldapMessage)
    {
      // Assigning by index replaces the entry, so a reused message id overwrites the earlier token
      // source and that request can no longer be abandoned.
      CancellationTokenSource tokenSource = _AsyncResponses[ldapMessage.MessageId] = new CancellationTokenSource();
      try
      {
        ILDAPRequestHandlerFactory<IRequestHandlerFactoryInformation> handlerFactory;
        if (_HandlerFactoryRepository.TryGetValue(ldapMessage.GetRequest().RequestType, out handlerFactory))
        {
          RequestHandlerFactoryInformation factoryInformation = new RequestHandlerFactoryInformation(_MessageService, _Branding, this, _AdapterEngine, _LDAPEngine, _CurrentSearchRequests, _ChangeLogEngine, _BulkTransaction);
          ILDAPRequestHandler handler = handlerFactory.CreateComponent(factoryInformation);
          ILDAPEngineNotificationFactory notificationFactory = handlerFactory.CreateNotificationFactory(ldapMessage, factoryInformation);
          using (TaskNotifier notifier = new TaskNotifier(
            _MessageService,
            _Branding,
            notificationFactory))
          {
            try
            {
              IEnumerable<IRfcLdapMessage> response = await handler.HandleRequest(ldapMessage, tokenSource.Token);
              IEnumerable<IRfcLdapMessage> result = response;
              // Each response message is written in turn; a write failure surfaces as an
              // IOException and closes the connection.
              result.Visit(PostResponse);
              IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> report;
              // Handler reports are attached only after the responses have been sent.
              if (handler.TryRetrieveHandlerReport(out report))
              {
                notificationFactory.HandlerReports = report;
              }
            }
            catch (HandlerOperationFailedException ex)
            {
              // Handler failures carry their own LDAP result, which is sent in place of the normal
              // response.
              PostResponse(ex.Result);
              notifier.Errored(ex);
            }
            catch (ElmerioSecurityException ex)
            {
              PostResponse(new RfcLdapMessage(handler.InsufficientAccessResponse(ex), ldapMessage.MessageId, null));
              notifier.Errored(ex);
            }
            catch (Exception ex)
            {
              notifier.Errored(ex);
              // Unexpected errors are recorded on the notifier and then rethrown, so the outer
              // handler sends a generic error.
              throw;
            }
          }
        }
        else
        {
          // Request types with no registered handler factory take the generic internal-error path.
          throw new Exception(LDAPEngineResources.RequestNotSupportedMessage);
        }
      }
      catch (IOException)
      {
        // An IO failure while responding means the client is gone, so the connection is closed
        // instead of trying to send an error.
        CloseConnection();
      }
      catch (Exception ex)
      {
        // As an async void method, any exception escaping here would crash the process, so every
        // failure has to be turned into a response.
        RespondToError(new RfcLdapResult(RfcLDAPResultCode.Other, (RfcLdapDN)String.Empty, (RfcLdapString)String.Format(LDAPEngineResources.LdapServerInternalError, "11", ex)));
      }
      finally
      {
        // The entry is always removed so a finished or failed request leaves no stale cancel
        // target behind.
        _AsyncResponses.Remove(ldapMessage.MessageId);
      }
    }

    /// <summary>
    /// Attempts to read a request from the current connection.
    /// </summary>
    /// <param name="message">
    /// When the method returns, a <see cref="RfcLdapMessage"/> instance, if successful. <c>null</c> otherwise.
    /// </param>
    /// <param name="error">
    /// When the method returns, a <see cref="RfcLdapResult"/> error, if the operation failed.
    /// </param>
    /// <returns>
    /// <c>true</c> if successful. <c>false</c> otherwise.
    /// </returns>
    private bool TryReadMessage(out RfcLdapMessage message, out RfcLdapResult error)
    {
      try
      {
        message = ReadMessage();
        error = null;
      }
      catch (IOException)
      {
        CloseConnection();
        message = null;
        error = null;
        return false;
      }
      catch (PoorlyConstructedLDAPMessageException ex)
      {
        message = null;
        // Malformed messages keep the result code from the exception so the client sees the
        // specific protocol error.
        error = new RfcLdapResult(ex.LdapResultCode, (RfcLdapDN)String.Empty, (RfcLdapString)ex.Message);
      }
      catch (Exception e)
      {
        message = null;
        error = new RfcLdapResult(RfcLDAPResultCode.Other, (RfcLdapDN)String.Empty, (RfcLdapString)String.Format(LDAPEngineResources.LdapServerInternalError, "10", e));
      }
      // Success is decided by whether an error was set; the IO path returns false earlier, with
      // both outputs null.
      return error == null;
    }
  }
}
