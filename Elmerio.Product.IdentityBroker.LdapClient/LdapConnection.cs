namespace Elmerio.Product.IdentityBroker
{
	using System;
	using System.Collections.Concurrent;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Net;
	using System.Net.Security;
	using System.Net.Sockets;
	using System.Security.Authentication;
	using System.Security.Cryptography.X509Certificates;
	using System.Threading;
	using System.Threading.Tasks;
	using ZenmeDor.Communicator;
	using ZenmeDor.IO;
	using static LdapConstants;
	using static LdapResources;

	/// <summary>
	/// Client for one directory server over a single TCP connection. A background thread reads
	/// replies and files them by message id, and callers then poll for the id of the request they
	/// sent.
	/// </summary>
	public class LdapConnection: IDisposable
	{
		#region Constructors

		public LdapConnection(string hostname, int port)
		{
			this._Hostname = hostname;
			this._Port = port;
			this._Client = new TcpClient();
			this._Timeout = TimeSpan.FromSeconds(DefaultConnectionTimeout);
			// Replies are keyed by message id, and each id keeps a queue because one request, such
			// as a search, can get several replies.
			this._Inbox = new ConcurrentDictionary<int, ConcurrentQueue<LdapMessage>>();
			this._DeserializationExceptions = new List<Exception>();
			this._MessageId = 0;
			this._HasBound = false;
		}

		#endregion

		#region Fields

		private const SslProtocols ClientEnabledSslProtocols = SslProtocols.Tls12;
		private const int DefaultConnectionTimeout = 3;
		private const int NoticeOfDisconnectMessageId = 0;
		/// <summary>
		/// The encrypted stream is wrapped so that reads and writes happen in pieces of at most
		/// this many bytes.
		/// </summary>
		private const int SllChunkedBytesCount = 16343;

		private static readonly TimeSpan ReadMessageSleepTime = TimeSpan.FromMilliseconds(50);

		private readonly object _QueueLock = new object();
		private readonly object _DeserializationErrorLock = new object();
		private readonly IList<Exception> _DeserializationExceptions;
		private readonly string _Hostname;
		private readonly int _Port;
		private readonly TcpClient _Client;
		private NetworkStream _NetworkStream;
		private Stream _Stream;
		private readonly ConcurrentDictionary<int, ConcurrentQueue<LdapMessage>> _Inbox;

		private int _MessageId;
		private TimeSpan _Timeout;
		private ILdapResult _ServerErrorResponse;
		private bool _HasBound;
		/// <summary>
		/// Set while the TLS handshake runs, so that the listener leaves the handshake bytes to the SslStream.
		/// </summary>
		private volatile bool _Negotiating;

		#endregion

		#region Properties
		
		/// <summary>
		/// Message ids start at 1, so 0 stays free for the server's unsolicited disconnect notice.
		/// The increment is not atomic, so requests sent from several threads at once can get the
		/// same id.
		/// </summary>
		private int NextMessageId => ++this._MessageId;

		public NetworkCredential Credential { get; set; }

		public TimeSpan Timeout
		{
			get => this._Timeout;
			set
			{
				this._Timeout = value;

				if (this._NetworkStream != null)
				{
					this._NetworkStream.WriteTimeout = (int) value.TotalMilliseconds;
				}
			}
		}

		#endregion

		#region Methods

		public ILdapResult Bind()
		{
			this.Connect(this._Hostname, this._Port);

			// The bind is sent before _HasBound is set, so the listener still polls Available
			// while the bind reply is pending.
			var result = this.SendRequest(new BindRequest(this.Credential.UserName, this.Credential.Password, this.Credential.Domain));

			this._HasBound = true;

			return result;
		}

		public ILdapResult StartTls()
		{
			// Encryption has to be negotiated before authentication, and once a bind has happened
			// this is refused.
			if (this._HasBound)
			{
				throw new NotSupportedException(StartTlsNotSupportedExceptionMessage);
			}

			this.Connect(this._Hostname, this._Port);

			var result = this.SendRequest(new StartTlsRequest());
			// The inner network stream is left open so that the TcpClient still owns it and closes
			// it when disposed.
			var ssl = new SslStream(this._Stream, leaveInnerStreamOpen: true);

			this._Negotiating = true;

			try
			{
				ssl.AuthenticateAsClient(this._Hostname, new X509CertificateCollection(), ClientEnabledSslProtocols, checkCertificateRevocation: false);
			}
			finally
			{
				this._Negotiating = false;
			}

			if (!ssl.IsAuthenticated)
			{
				throw new LdapOperationException(new LdapResult(ResultCode.Other, string.Empty, TlsNegotiationFailedError));
			}

			// This runs after the start-TLS reply has been read, so every later request and reply
			// goes through the encrypted stream.
			this._Stream = new ChunkedStream(ssl, SllChunkedBytesCount, SllChunkedBytesCount);

			return result;
		}

		/// <summary>
		/// The server's schema, read from the subschema entry that the root DSE names.
		/// </summary>
		public LdapSchema Schema
		{
			get
			{
				var rootDse = ((SearchResponse)this.SendRequest(LdapConstants.DefaultRootDseSearchRequest)).Single(SingleRootDseErrorMessage);

				return this.GetSchema(rootDse.Attributes[LdapConstants.SubschemaSubentryAttribute].Value);
			}
		}

		public LdapSchema GetSchema(string schemaDn)
		{
			var schemaResponse = (SearchResponse)this.SendRequest(LdapConstants.SchemaSearchRequest(schemaDn));
			var entry = schemaResponse.Single(string.Format(SingleSchemaEntryErrorMessage, schemaDn));

			return new LdapSchema(entry);
		}

		public void Dispose()
		{
			try
			{
				this.Unbind();
				this._Client.Dispose();
			}
			catch
			{
				// just making sure we don't leave connections hanging in case of an exception
			}
		}

		public ILdapResult SendRequest(ILdapRequest request)
		{
			// Once the listener has seen a disconnect, _ServerErrorResponse holds the server's
			// reason. If the connection was never opened, that field is still null.
			if (!this._Client.Connected)
			{
				throw new LdapOperationException(this._ServerErrorResponse);
			}

			ILdapResult result;

			try
			{
				result = request.Send(this.SendMessage, this.ReceiveMessage);
			}
			catch (OperationCanceledException e)
			{
				throw new LdapOperationException(new LdapResult(ResultCode.TimeLimitExceeded, request.DN, string.Format(LdapOperationCancelledExceptionTemplate, request.GetType().Name, request.DN, e.Message)), e);
			}
			catch (LdapServerException e)
			{
				throw new LdapOperationException(new LdapResult(ResultCode.Other, request.DN, e.Message), e);
			}

			// A null result passes through unchecked. Any code other than Success becomes an
			// exception that carries the full result.
			if (result != null && result.ResultCode != ResultCode.Success)
			{
				throw new LdapOperationException(result);
			}

			return result;
		}

		public async Task<ILdapResult> SendRequestAsync(ILdapRequest request)
		{
			if (!this._Client.Connected)
			{
				throw new LdapOperationException(this._ServerErrorResponse);
			}

			var result = await request.SendAsync(this.SendMessageAsync, this.ReceiveMessageAsync);

			if (result.ResultCode == ResultCode.Success)
			{
				return result;
			}

			throw new LdapOperationException(result);
		}

		// internals

		private void Connect(string hostname, int port)
		{
			if (this._Client.Connected)
			{
				return;
			}

			try
			{
				// Wait returns false when the timeout runs out. A connect failure arrives wrapped
				// in AggregateException, and both cases are reported as cancellation.
				if (!this._Client.ConnectAsync(hostname, port).Wait(this.Timeout))
				{
					throw new OperationCanceledException(ConnectionTimedOutError);
				}
			}
			catch (AggregateException)
			{
				throw new OperationCanceledException(ConnectionFailedError);
			}

			this._NetworkStream = this._Client.GetStream();
			this._NetworkStream.WriteTimeout = (int) this.Timeout.TotalMilliseconds;
			this._Stream = this._NetworkStream;

			// The listener runs until the client is no longer connected. It is a background
			// thread, so a connection left open does not keep the process alive.
			var listener = new Thread(this.ListenForResponses) { IsBackground = true };

			listener.Start();
		}

		private void ListenForResponses()
		{
			var first = false;
			var factory = new Asn1ObjectFactory();

			while (this._Client.Connected)
			{
				try
				{
					// The listener polls Available until the first message arrives and while
					// unbound. After a bind it blocks on reads instead, because bytes inside the
					// encrypted stream may not show up in Available.
					if (!this._HasBound || !first)
					{
						if (this._Client.Available == 0 || this._Negotiating)
						{
							Thread.Sleep(ReadMessageSleepTime);

							continue;
						}

						first = true;
					}

					var message = (LdapMessage) (factory.CreateComponent(this._Stream) as Asn1Sequence);
					// Message id 0 is the server's notice of disconnect. Its operation is kept as
					// the reason, and waiting callers report it.
					if (message != null && message.MessageId == NoticeOfDisconnectMessageId)
					{
						this._ServerErrorResponse = (ILdapResult) message.Operation;
						this.Unbind();

						break;
					}

					// A null message means the stream produced no sequence, and this is treated as
					// the end of the connection.
					if (message == null)
					{
						this.Unbind();

						break;
					}

					// The lock pairs with the removal in GetMessage, so a reply never goes into a
					// queue that was just taken out of the dictionary.
					lock (this._QueueLock)
					{
						if (!this._Inbox.TryGetValue(message.MessageId, out var queue))
						{
							queue = new ConcurrentQueue<LdapMessage>();
							this._Inbox[message.MessageId] = queue;
						}

						queue.Enqueue(message);
					}
				}
				catch (Exception e)
				{
					// A bad message does not stop the loop. The error is saved so the next waiting
					// caller can report it.
					lock (this._DeserializationErrorLock)
					{
						// add this exception to the list and move on because we don't want to crash the listener thread
						this._DeserializationExceptions.Add(e);
					}
				}
			}
		}
		
		private LdapMessage GetMessage(int messageId)
		{
			try
			{
				// check to make sure there's a message queue set up for this message id
				var wait = TimeSpan.Zero;
				ConcurrentQueue<LdapMessage> queue;

				// Waiting for the queue and waiting for a message share one time budget. For
				// example, with a 3 s timeout and 50 ms sleeps, the caller gives up after at most
				// 60 sleeps in total.
				while (!this._Inbox.TryGetValue(messageId, out queue))
				{
					Thread.Sleep(ReadMessageSleepTime);
					wait += ReadMessageSleepTime;

					if (wait >= this.Timeout)
					{
						throw new OperationCanceledException(string.Format(MessageQueueOperationTimedOutErrorTemplate, messageId));
					}

					if (this._ServerErrorResponse != null)
					{
						throw new LdapServerException(string.Format(ServerExceptionTemplate, this._ServerErrorResponse.ErrorMessage, this._ServerErrorResponse.ResultCode));
					}

					this.CheckForDeserializationErrors();
				}

				// if we have a queue, wait for a message to show up
				LdapMessage message;

				while (!queue.TryDequeue(out message))
				{
					Thread.Sleep(ReadMessageSleepTime);
					wait += ReadMessageSleepTime;

					if (wait >= this.Timeout)
					{
						throw new OperationCanceledException(string.Format(MessageOperationTimedOutError, messageId));
					}

					if (this._ServerErrorResponse != null)
					{
						throw new LdapServerException(string.Format(ServerExceptionTemplate, this._ServerErrorResponse.ErrorMessage, this._ServerErrorResponse.ResultCode));
					}

					this.CheckForDeserializationErrors();
				}

				#region a note from MSDN

				// Important:
				// The TryDequeue method tries to
				// remove and return the object at
				// the beginning of the
				// ConcurrentQueue<T>. If it succeeds,
				// it increments the count of
				// removed items. When the count of
				// removed items equals the count of
				// items that were ever in the
				// queue, it clears all items from
				// the queue. This is an
				// implementation detail that can be
				// changed at any time without notice.

				#endregion

				lock (this._QueueLock)
				{
					// The id's queue is dropped once it is drained. If more replies come later
					// under the same id, the listener creates a new queue.
					if (queue.IsEmpty)
					{
						this._Inbox.TryRemove(messageId, out queue);
					}
				}

				return message;
			}
			catch (NullReferenceException)
			{
				// one possibility is that _ServerErrorResponse became non-null while we were processing.
				// The server sends a response of 0 as an error response but our use of MessageIds doesn't allow for us to recognize that.
				if (this._ServerErrorResponse != null)
				{
					throw new LdapOperationException(this._ServerErrorResponse);
				}

				throw;
			}
		}

		private void CheckForDeserializationErrors()
		{
			lock (this._DeserializationErrorLock)
			{
				// if we have accumulated a deserialization error while we were waiting for a message, abort.
				if (this._DeserializationExceptions.Any())
				{
					// Every error collected so far is reported, and the list is never cleared, so
					// each later wait fails too.
					throw new AggregateException(DeserializationErrorDetectedMessage, this._DeserializationExceptions);
				}
			}
		}

		private async Task<LdapMessage> GetMessageAsync(int messageId)
		{
			// Only the token ends these waits. Unlike the synchronous path, they do not check for
			// a disconnect notice or saved read errors.
			var cancellation = new CancellationTokenSource(this.Timeout);
			var token = cancellation.Token;

			try
			{
				// check to make sure there's a message queue set up for this message id
				ConcurrentQueue<LdapMessage> queue;

				while (!this._Inbox.TryGetValue(messageId, out queue))
				{
					await Task.Delay(ReadMessageSleepTime, token);
				}

				// if we have a queue, wait for a message to show up
				LdapMessage message;

				while (!queue.TryDequeue(out message))
				{
					await Task.Delay(ReadMessageSleepTime, token);
				}

				lock (this._QueueLock)
				{
					if (queue.IsEmpty)
					{
						this._Inbox.TryRemove(messageId, out queue);
					}
				}

				return message;
			}
			catch (NullReferenceException)
			{
				// one possibility is that _ServerErrorResponse became non-null while we were processing.
				// The server sends a response of 0 as an error response but our use of MessageIds doesn't allow for us to recognize that.
				if (this._ServerErrorResponse != null)
				{
					throw new LdapOperationException(this._ServerErrorResponse);
				}

				throw;
			}
		}

		private int SendMessage(ILdapRequestObject request)
		{
			var message = this.Package(request);

			var messageBytes = message.EncodedBytes;

			// The message id is returned so the caller can collect the reply under that id.
			this._Stream.Write(messageBytes, 0, messageBytes.Length);
			this._Stream.Flush();

			return message.MessageId;
		}

		private async Task<int> SendMessageAsync(ILdapRequestObject request)
		{
			var message = this.Package(request);

			var messageBytes = message.EncodedBytes;

			await this._Stream.WriteAsync(messageBytes, 0, messageBytes.Length);
			await this._Stream.FlushAsync();

			return message.MessageId;
		}

		private LdapMessage ReceiveMessage(int messageId)
		{
			return this.GetMessage(messageId);
		}

		private async Task<LdapMessage> ReceiveMessageAsync(int messageId)
		{
			return await this.GetMessageAsync(messageId);
		}

		private LdapMessage Package(ILdapRequestObject operation)
		{
			return new LdapMessage(this.NextMessageId, operation, operation.Controls);
		}

		private void Unbind()
		{
			try
			{
				// Errors are ignored here because this also runs on a connection that is already
				// closed.
				this.SendRequest(new UnbindRequest());
			}
			catch
			{
				// do nothing
			}
		}

		#endregion
	}
}
