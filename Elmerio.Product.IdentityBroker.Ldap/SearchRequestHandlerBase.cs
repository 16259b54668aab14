/*
 * A base for LDAP search handlers that serves the results of a subclass's PerformSearch in pages,
 * driven by the paged results control. Each HandleRequest checks critical controls and the request
 * DN, then reads the page size and cookie. It either resumes a stored result enumerator keyed by
 * the cookie's GUID, or starts a new search and stores its enumerator under a fresh GUID in the
 * shared search table. FinalizeSearchResults yields up to one page of entries, then a done
 * message. That message carries a cookie when more results may follow; otherwise it closes the
 * search, after which the stored search is dropped and OnLastPageAction runs.
 */
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.IO;
using Elmerio.Product.IdentityBroker.LDAPExtensions;
using Elmerio.Product.IdentityBroker.Rfc2251;
using Elmerio.Product.IdentityBroker.RequestHandlers;
using Elmerio.Product.IdentityBroker.RequestHandlers.Handlers;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// A request handler for LDAP Search.
	/// </summary>
	public abstract class SearchRequestHandlerBase : LDAPRequestHandler
	{
		private readonly ILDAPEngine _LDAPEngine;
		/// <summary>
		/// A shared table of in-progress paged searches keyed by cookie GUID; entries are added
		/// when a search starts and removed when its last page is enumerated.
		/// </summary>
		private readonly IDictionary<Guid, IStoredSearchResults> _CurrentSearchRequests;
		private readonly RequestHandlerValidator<IRfcSearchRequest, RfcLdapResult> _Validator;
		/// <summary>
		/// _SearchToken and _PageSize are per-instance state set by InitializeHandling on each call
		/// and read by FinalizeSearchResults only when its sequence is enumerated.
		/// </summary>
		private Guid _SearchToken;
		private int _PageSize;
		
		private bool _IsComplete;
		/// <summary>
		/// Holds the reports of the most recently enumerated page; it is null until a page's
		/// entries have been enumerated.
		/// </summary>
		private IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> _Reports;

		protected SearchRequestHandlerBase(IAdapterEngine adapterEngine, ILDAPEngine ldapEngine, IDictionary<Guid, IStoredSearchResults> currentSearchRequests, IThreadsafeDictionary<DistinguishedName, CacheItem<IAdapterEntity>> entityCache)
			: base(adapterEngine)
		{
			_LDAPEngine = ldapEngine;
			_CurrentSearchRequests = currentSearchRequests;
			_Validator = new RequestHandlerValidator<IRfcSearchRequest, RfcLdapResult>(adapterEngine, BuildSearchResponse, entityCache);
			_IsComplete = false;
		}

		public override Task<IEnumerable<IRfcLdapMessage>> HandleRequest(IRfcLdapMessage message, CancellationToken token)
		{
			InitializeHandling(message);

			// A cookie naming a stored search resumes that search's enumerator where the previous
			// page stopped.
			if (_CurrentSearchRequests.ContainsKey(_SearchToken))
			{
				var results = FinalizeSearchResults(_CurrentSearchRequests[_SearchToken], _SearchToken, message.RequestDN, message.MessageId);
				return Task.FromResult(results);
			}

			if (_SearchToken != default(Guid))
			{ //Search token is not empty but no key with that token is in _CurrentSearchRequests, therefore the token if fake or is expired and the search request is invalid
				throw new HandlerOperationFailedException(LDAPEngineResources.InvalidPagedSearchCookieMessage, new RfcSearchResultDone(RfcLDAPResultCode.UnwillingToPerform, message.RequestDN, LDAPEngineResources.InvalidPagedSearchCookieMessage).WrapResult(message.MessageId));
			}

			// A request with no cookie, or one that does not parse as a GUID, starts a new search
			// whose fresh GUID later pages send back as the cookie.
			var sr = new StoredSearchResults(PerformSearch(message, token).GetEnumerator(), message.GetRequest());
			_SearchToken = Guid.NewGuid();
			_CurrentSearchRequests.Add(_SearchToken, sr);
			// FinalizeSearchResults is an iterator, so no entry is read and no table entry is
			// removed until the caller enumerates the returned sequence.
			var results1 = FinalizeSearchResults(sr, _SearchToken, message.RequestDN, message.MessageId);
			return Task.FromResult(results1);
		}

		public override bool TryRetrieveHandlerReport(out IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> handlerReports)
		{
			// Returns whatever _Reports holds and always reports true, even while it is null.
			handlerReports = _Reports;
			return true;
		}

		/// <summary>
		/// Validates the request and initializes the instance variables PageSize and SearchToken.
		/// </summary>
		private void InitializeHandling(IRfcLdapMessage message)
		{
			var searchRequest = (RfcSearchRequest)message.GetRequest();
			RfcLdapResult result;
			if (!SearchInitializationValidation(searchRequest, message.Controls, out result))
			{ //We do this first, because if a critical control is unsupported, then the server should ignore the search request and return something straight away (LDAP spec RFC section 4.6).
				throw new HandlerOperationFailedException(result.GetErrorMessage().StringValue(), result.WrapResult(message.MessageId));
			}
			int pageSize;
			Guid searchToken;
			IsRequestPaged(message, out pageSize, out searchToken);
			_PageSize = pageSize;
			_SearchToken = searchToken;
		}

		protected abstract IEnumerable<ISearchRequestItem> PerformSearch(IRfcLdapMessage message, CancellationToken token);

		private IEnumerable<IRfcLdapMessage> FinalizeSearchResults(IStoredSearchResults messageEnumerator, Guid searchToken, DistinguishedName targetDN, int messageId)
		{
			var count = 0;
			// A page size of 0 means no limit; otherwise the loop stops after _PageSize entries.
			// For example, with size 2 over 4 results, pages one and two each yield 2 entries plus
			// a cookie, and a third request yields none and then the completion.
			while ((count < _PageSize && _PageSize > 0 || _PageSize == 0) && (messageEnumerator).MoveNext())
			{
				var m = (RfcSearchResultEntry)messageEnumerator.Current.GetLDAPMessageFromItem();
				var m1 = m.WrapResult(messageId);
				// Reports are updated for each entry before it is yielded.
				UpdateReports(messageEnumerator.Reports, messageEnumerator.Current);
				yield return m1;
				count++;
			}
			_Reports = messageEnumerator.Reports;

			// A full page means more results may remain, so the stored search is kept. The done
			// message's paged results control carries size 0 and this search's GUID as the cookie.
			if (_PageSize > 0 && count == _PageSize)
			{
				var cookieSequence = new Asn1Sequence();
				cookieSequence.Add(new Asn1Integer(0));
				cookieSequence.Add(new Asn1OctetString(searchToken.ToString()));

				var pageControls = new RfcControls();
				// This is the same paged results control OID that IsRequestPaged looks for, marked
				// critical.
				pageControls.AddControl(new RfcControl(new RfcLdapOID("1.2.840.113556.1.4.319"), true, new Asn1OctetString(cookieSequence.GetEncoding(new LBEREncoder()))));
				yield return new RfcSearchResultDone(RfcLDAPResultCode.Success, targetDN, string.Empty).WrapResult(messageId, pageControls);
				yield break;
			}

			RfcLdapMessage completeMesage;
			var searchResultDone = new RfcSearchResultDone(RfcLDAPResultCode.Success, targetDN, string.Empty, null);
			completeMesage = SearchCompleteMesage(_PageSize, searchResultDone, messageId);

			// On the last page the search leaves the shared table, so its cookie can no longer be
			// resumed, and the subclass's last-page action runs with the final reports.
			_CurrentSearchRequests.Remove(searchToken);
			_IsComplete = true;
			OnLastPageAction(_Reports);
			yield return completeMesage;
		}

		protected abstract void UpdateReports(IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> reports, ISearchRequestItem item);
		protected abstract void OnLastPageAction(IDictionary<IRequestHandlerReportKey, IRequestHandlerReport> reports);

		/// <summary>
		/// Paged requests get a closing control with an empty cookie, which marks the end of a
		/// paged search. Unpaged requests get a done message without controls.
		/// </summary>
		private RfcLdapMessage SearchCompleteMesage(int pageSize, RfcSearchResultDone searchResultDone, int messageId)
		{
			if(pageSize > 0)
			{
				var rfcControls = new RfcControls();

				var sequence = new Asn1Sequence();
				sequence.Add(new Asn1Integer(0));
				sequence.Add(new Asn1OctetString(string.Empty));

				rfcControls.AddControl(new RfcControl(new RfcLdapOID("1.2.840.113556.1.4.319"), true, new Asn1OctetString(sequence.GetEncoding(new LBEREncoder()))));
				return new RfcLdapMessage(searchResultDone, messageId, rfcControls);
			}
			return new RfcLdapMessage(searchResultDone, messageId, null);
		}

		/// <summary>
		/// Reads the page size and search token from the paged results control, if the request has one.
		/// </summary>
		private void IsRequestPaged(IRfcLdapMessage searchRequestMessage, out int pageSize, out Guid searchToken)
		{
			// Without the control, pageSize stays 0 and the token stays the default Guid, so the
			// request is served as one unpaged search.
			var control = searchRequestMessage.Controls.Controls.SingleOrDefault(c => (string)(c.ControlType as Asn1OctetString) == "1.2.840.113556.1.4.319");

			pageSize = 0;
			searchToken = default(Guid);
			if(control != null)
			{
				var val = control.ControlValue.ByteValue();
				var m = new MemoryStream(SupportClass.ToByteArray(val));
				var controlValue = new PagedResultsSearchControlValue(new LBERDecoder(), m, val.Length);
				// An empty or non-GUID cookie leaves searchToken as the default Guid, so
				// HandleRequest starts a new search.
				Guid.TryParse(controlValue.Cookie, out searchToken);
				pageSize = controlValue.PageSize;
			}
		}
		/// <summary>
		/// Check that the criticial controls are supported or if the request DN is within scope of the current adapter.
		/// </summary>
		private bool SearchInitializationValidation(RfcSearchRequest request, IEnumerable<IRfcControl> controls, out RfcLdapResult errorResponse)
		{
			// Critical controls are checked first, and the && short-circuits: a control failure
			// keeps its errorResponse, and the DN check runs only if the controls pass.
			var validationPassed = _Validator.ValidateCriticalControls(controls, _LDAPEngine.SupportedSearchControls, out errorResponse);
			validationPassed = validationPassed && _Validator.ValidateRequestDN(request, out errorResponse);
			return validationPassed;
		}

		private RfcLdapResult BuildSearchResponse(RfcLDAPResultCode code, string dn, string message)
		{
			// Passed to the validator so its failures arrive as search-done results.
			return new RfcSearchResultDone(code, dn, message);
		}
	}
}
