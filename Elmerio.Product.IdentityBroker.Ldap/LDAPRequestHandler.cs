/*
 * Base class for LDAP request handlers. It holds a non-null adapter engine and offers helpers that
 * turn a response into the message sequence HandleRequest returns. Subclasses supply request
 * handling, report retrieval and the result used when access is refused.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using Elmerio.Product.IdentityBroker.ChangeLog.Entity;
using Elmerio.Product.IdentityBroker.Rfc2251;


namespace Elmerio.Product.IdentityBroker
{
	public abstract class LDAPRequestHandler : ILDAPRequestHandler
	{
		#region Fields
		protected readonly IAdapterEngine AdapterEngine;
		#endregion
		#region Constructors

		protected LDAPRequestHandler(IAdapterEngine adapterEngine)
		{
			if (adapterEngine == null)  throw new ArgumentNullException("adapterEngine");
			AdapterEngine = adapterEngine;
		}
		#endregion

		#region Methods

		/// <summary>
		/// A null response yields an empty array, so a handler can reply with no message. Otherwise
		/// WrapResult is called with the given message ID, and its result is the single element
		/// returned.
		/// </summary>
		protected static IEnumerable<IRfcLdapMessage> Package(Asn1Sequence response, int id)
		{
			return response != null ? new[] { response.WrapResult(id) } : new RfcLdapMessage[0];
		}

		/// <summary>
		/// For a message that is already built. It is returned unchanged as a one-element array.
		/// </summary>
		protected static IEnumerable<IRfcLdapMessage> Package(IRfcLdapMessage message)
		{
			return new [] { message };
		}
		#endregion

		#region ILDAPRequestHandler Members

		public abstract Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token);

		public abstract bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports);
		#endregion

		#region ILDAPRequestHandler Members

		public abstract Rfc2251.RfcLdapResult InsufficientAccessResponse(Exception exception);
		#endregion
	}
}
