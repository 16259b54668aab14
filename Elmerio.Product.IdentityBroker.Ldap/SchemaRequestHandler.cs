using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.Entity.Interfaces;
using Elmerio.IdentityBroker.Entity.Schema.Interfaces;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// SchemaRequestHandler class.
	/// </summary>
	public class SchemaRequestHandler : SearchRequestHandlerBase
	{
		#region Constructors

		/// <summary>
		/// SchemaRequestHandler constructor.
		/// </summary>
		/// <param name="adapterEngine"></param>
		/// <param name="ldapEngine"></param>
		/// <param name="currentSearchRequests"></param>
		/// <param name="entityCache"></param>
		public SchemaRequestHandler(IAdapterEngine adapterEngine, ILDAPEngine ldapEngine, IDictionary<Guid, IStoredSearchResults> currentSearchRequests, IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
            : base(adapterEngine, ldapEngine, currentSearchRequests, entityCache)
        {
        }

		#endregion

		#region Methods

		/// <summary>
		/// HandlerRequest method.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="token"></param>
		/// <returns></returns>
		public async override Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
		{
			return await base.HandleRequest(message, token);
		}

		/// <summary>
		/// TryRetrieveHandlerReport method.
		/// </summary>
		/// <param name="handlerReports"></param>
		/// <returns></returns>
		public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
		{
			// This handler keeps no reports, so callers must treat false as "nothing to collect"
			// and not read the null dictionary.
			handlerReports = null;

			return false;
		}

		/// <summary>
		/// PerformSearch method.
		/// </summary>
		/// <param name="message"></param>
		/// <param name="token"></param>
		/// <returns></returns>
		protected override IEnumerable<ISearchRequestItem> PerformSearch(IRfcLdapMessage message, CancellationToken token)
		{
			// The cast assumes the base only routes search requests here; any other request type
			// throws InvalidCastException.
			var request = (RfcSearchRequest)message.GetRequest();

			// Only a base-object search returns the schema entry; one-level or subtree scopes
			// yield nothing, so the search completes with no entries.
			if (request.Scope == RfcSearchScope.BaseObject)
			{
				var schemaFactory = new AdapterLDAPSchemaFactory();
				// ToList snapshots the connectors so the schema is built from one consistent set
				// even if the repository changes during the build.
				var schemaBuilder = schemaFactory.CreateComponent(AdapterEngine.AdapterRepository.ToList());
				// The requested attribute descriptions are passed so the builder can limit the
				// entry to what the client asked for.
				var schema = schemaBuilder.CreateSchema((DistinguishedName)"cn=schema", request.Attributes.AttributeDescriptions);

				// PerformSearch is an iterator, so the schema is built only when the base
				// enumerates the result, not when this method is called.
				yield return new SchemaSearchItem(schema);
			}
		}

		/// <summary>
		/// UpdateReports method.
		/// </summary>
		/// <param name="reports"></param>
		/// <param name="message"></param>
		protected override void UpdateReports(IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> reports, ISearchRequestItem message)
		{
			// No Reporting for SchemaRequestHandler
		}

		/// <summary>
		/// OnLastPage method.
		/// </summary>
		/// <param name="reports"></param>
		protected override void OnLastPageAction(IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> reports)
		{
			// No Reporting for SchemaRequestHandler
		}

		/// <summary>
		/// InsufficientAccessResponse method.
		/// </summary>
		/// <param name="exception"></param>
		/// <returns></returns>
		public override RfcLdapResult InsufficientAccessResponse(Exception exception)
		{
			// A search must end with a search-result-done, so access failures use that response
			// type and carry the exception text to the client.
			return new RfcSearchResultDone(new RfcLDAPResultCode(LDAPServices.InsufficentAccessRights), new RfcLdapDN(string.Empty), new RfcLdapString(exception.Message), null);
		}

		#endregion
	}
}
