/*
 * Answers LDAP searches over the change log. The constructor fetches a queryable set of change log
 * items once. PerformSearch filters and caps that set for each request and wraps every item with a
 * converter that builds its LDAP entry. UpdateReports tallies the yielded items per adapter by
 * change type. HandleRequest passes each request straight to the base handler.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.RequestHandlers.Handlers;
using Elmerio.Product.IdentityBroker.Rfc2251;

namespace Elmerio.Product.IdentityBroker
{
	public class ChangeLogRequestHandler : SearchRequestHandlerBase
	{
		#region Fields
		/// <summary>
		/// Obtained once in the constructor and reused by every search; each request applies its
		/// own filter and size limit to it.
		/// </summary>
		private readonly IQueryable<IChangeLogItem> _ChangeLogItems;
		#endregion

		#region Constructors
		public ChangeLogRequestHandler(IAdapterEngine adapterEngine, ILDAPEngine ldapEngine, IChangeLogEngine changeLogEngine, IDictionary<Guid, IStoredSearchResults> currentSearchRequests, IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
			: base(adapterEngine, ldapEngine, currentSearchRequests, entityCache)
		{
			_ChangeLogItems = changeLogEngine.CreateComponent(ChangeLogContextFactoryInformation.Instance).ChangeLogs;
		}
		#endregion

		#region Overrides of RequestHandlerBase
		/// <summary>
		/// Adds nothing to the base behaviour; the whole request is handled by the base handler.
		/// </summary>
		public override async Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
		{
			return await base.HandleRequest(message, token);
		}

		/// <summary>
		/// Refused access is reported as a finished search with the InsufficientAccessRights code,
		/// no matched DN, and the exception's message as diagnostic text.
		/// </summary>
		public override RfcLdapResult InsufficientAccessResponse(Exception exception)
		{
			return new RfcSearchResultDone(
				RfcLDAPResultCode.InsufficientAccessRights,
				(RfcLdapDN)string.Empty,
				(RfcLdapString)exception.Message,
				(RfcReferral)null);
		}

		/// <summary>
		/// Runs lazily as an iterator, so nothing is queried until the result is enumerated; scopes
		/// other than the three checked here yield no items.
		/// </summary>
		protected override IEnumerable<ISearchRequestItem> PerformSearch(IRfcLdapMessage message, CancellationToken token)
		{
			var searchRequest = (RfcSearchRequest)message.GetRequest();
			if (searchRequest.Scope == RfcSearchScope.WholeSubtree || searchRequest.Scope == RfcSearchScope.SingleLevel)
			{
				// A size limit of 0 means no limit, so Take is added only for a non-zero limit;
				// with SizeLimit 50, at most the first 50 filtered items are returned.
				var changeLogItems = searchRequest.SizeLimit.Equals(0) ? searchRequest.Filter.ApplyFilter(_ChangeLogItems) : searchRequest.Filter.ApplyFilter(_ChangeLogItems).Take(searchRequest.SizeLimit);
				foreach (var changeLogItem in changeLogItems)
				{
					// Each item gets its own converter built from this request, so the attributes
					// it carries follow the request's attribute selection.
					yield return new ChangeLogItemSearchItem(new ChangeLogToLDAPEntryConverter(searchRequest, AdapterEngine), changeLogItem);
				}
			}
			else if (searchRequest.Scope == RfcSearchScope.BaseObject)
			{
				// A base-object search returns one fixed entry with key 0 and changeNumber "0",
				// not built from any stored item.
				var map = new Dictionary<string, IEnumerable<string>>();
				map.Add("changeNumber", new[] { 0.ToString(CultureInfo.InvariantCulture) });
				var dictionary = map;
				yield return new ChangeLogItemSearchItem(new RfcChangeLogEntry(0, dictionary));
			}
		}

		protected override void UpdateReports(IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> reports, ISearchRequestItem item)
		{
			var searchItem = item as ChangeLogItemSearchItem;
			// The fixed entry of a base search carries no change log item, so it counts for no report.
			if (searchItem != null && searchItem.ChangeLogItem != null)
			{
				// Reports are kept per adapter id, and the first item seen from an adapter creates
				// its report.
				if (!reports.TryGetValue(new RequestHandlerChangeLogReportKey(searchItem.ChangeLogItem.AdapterId), out var reportBase))
				{
					reportBase = new RequestHandlerChangeLogReport(searchItem.ChangeLogItem.AdapterId);
					reports.Add(new RequestHandlerChangeLogReportKey(searchItem.ChangeLogItem.AdapterId), reportBase);
				}

				// A report stored under the key but of another type is left uncounted.
				if (reportBase is RequestHandlerChangeLogReport report)
				{
					if (searchItem.ChangeLogItem.ChangeType == ChangeLogChangeType.Add) report.AddCount++;
					if (searchItem.ChangeLogItem.ChangeType == ChangeLogChangeType.Delete) report.DeleteCount++;
					if (searchItem.ChangeLogItem.ChangeType == ChangeLogChangeType.Modify) report.ModifyCount++;
					if (searchItem.ChangeLogItem.ChangeType == ChangeLogChangeType.ModifyDN) report.ModifyDNCount++;
				}
			}
		}

		/// <summary>
		/// Nothing is done after the last page; the counts gathered in UpdateReports stay as they
		/// are.
		/// </summary>
		protected override void OnLastPageAction(IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> reports)
		{
		}
		#endregion
	}
}
