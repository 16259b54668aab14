using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Extended operation request for sending a paginated bulk update to an LDAP service.
	/// </summary>
	public partial class BulkUpdateRequest : ILdapRequest
	{
		/// <summary>
		/// Reference to bulk update operations for sending to the LDAP service.
		/// </summary>
		private readonly IEnumerable<ILdapRequestObject> _Requests;

		/// <summary>
		/// The size of each page to send operations in.
		/// </summary>
		private int _PageSize;

		#region Constructors
		/// <summary>
		/// Constructs an object from requests and a page size.
		/// </summary>
		/// <param name="requests">The requests to send.</param>
		/// <param name="pageSize">The size (number of requests) of each page to send. This should typically be the server's advertised limit.</param>
		public BulkUpdateRequest(IEnumerable<ILdapRequestObject> requests, int pageSize)
		{
			// The sequence is stored unevaluated, and paging enumerates it only when Send or
			// SendAsync runs.
			_Requests = requests;
			_PageSize = pageSize;
		}
		#endregion

		#region ILdapRequest interface implementation
		/// <summary>
		/// Returns an empty distinguished name, since the operation is not specific to an LDAP entry.
		/// </summary>
		public string DN
		{
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Sends LDAP requests and returns the LDAP server's result.
		/// </summary>
		/// <param name="send">A reference to a function to be called to send the request to the LDAP service.</param>
		/// <param name="recv">A reference to a function to be called to receive a response from the LDAP service, for a given message identifier for the earlier LDAP request.</param>
		/// <returns>The result of an LDAP message.</returns>
		public ILdapResult Send(Func<ILdapRequestObject, int> send, Func<int, LdapMessage> recv)
		{
			// Helper function to send requests and run them through a message synchronously.
			Func<ILdapRequestObject, LdapMessage> sendAndReceive = request => recv(send(request));

			// Start the batch and check its results.
			var bulkStart = new BulkStartResponse((ExtendedResponse)sendAndReceive(new BulkStartRequest()).Operation);
			// A failed start aborts the whole batch before any update is sent.
			if (bulkStart.ResultCode != ResultCode.Success)
			{
				throw new LdapOperationException(bulkStart);
			}

			// Servers might not be able to handle as many bulk requests as we wanted to do.
			if (bulkStart.MaxOperations < _PageSize)
			{
				// The page size is only ever lowered, never raised. The change stays on this
				// instance, so a later send starts from the reduced size.
				_PageSize = bulkStart.MaxOperations;
			}

			// Send bulk update pages per response instead of accumulating a bunch of bulk requests first.
			var requests = _Requests.Page(_PageSize).Select(PageToRequest).ToList();

			// Send the update requests.
			var responses = requests.Select(sendAndReceive)
				.Zip(requests, ResponseToResults)
				.Flatten()
				.ToList();

			// End the batch and check its result.
			var bulkEnd = new BulkEndResponse((ExtendedResponse)sendAndReceive(new BulkEndRequest(requests.Count)).Operation);
			// The per-operation results already gathered are discarded if the end of the batch
			// fails, because the exception replaces the return value.
			if (bulkEnd.ResultCode != ResultCode.Success)
			{
				throw new LdapOperationException(bulkEnd);
			}

			return new BulkUpdateResponse(bulkEnd, responses);
		}

		/// <summary>
		/// Sends LDAP requests asynchronously and returns the LDAP server's result.
		/// </summary>
		/// <param name="sendAsync">A reference to a function to be called to send the request to the LDAP service.</param>
		/// <param name="recvAsync">A reference to a function to be called to receive a response from the LDAP service, for a given message identifier for the earlier LDAP request.</param>
		/// <returns>The result of an LDAP message.</returns>
		public async Task<ILdapResult> SendAsync(Func<ILdapRequestObject, Task<int>> sendAsync, Func<int, Task<LdapMessage>> recvAsync)
		{
			// Helper function to send requests and run them through a message asynchronously.
			Func<ILdapRequestObject, Task<LdapMessage>> sendAndReceive = async request => await recvAsync(await sendAsync(request));

			// Start the batch.
			var bulkStart = new BulkStartResponse((ExtendedResponse)(await sendAndReceive(new BulkStartRequest())).Operation);
			// A failed start aborts the whole batch before any update is sent.
			if (bulkStart.ResultCode != ResultCode.Success)
			{
				throw new LdapOperationException(bulkStart);
			}

			// Servers might not be able to handle as many bulk requests as we wanted to do.
			if (bulkStart.MaxOperations < _PageSize)
			{
				// As in Send, the start result code is checked before MaxOperations is read.
				_PageSize = bulkStart.MaxOperations;
			}

			// Send bulk update pages per response instead of accumulating a bunch of bulk requests first.
			var pages = _Requests.Page(_PageSize).Select(PageToRequest).ToArray();

			// Send the update requests.
			var results = (await Task.WhenAll(pages.Select(sendAndReceive)
				.Zip(pages, ResponseToResults)))
				.Flatten()
				.ToArray();

			// End the batch.
			var bulkEnd = new BulkEndResponse((ExtendedResponse)(await sendAndReceive(new BulkEndRequest(pages.Length))).Operation);

			return new BulkUpdateResponse(bulkEnd, results);
		}
		#endregion

		#region Private implementation methods
		/// <summary>
		/// Converts a bulk page to a bulk request.
		/// </summary>
		/// <param name="page">The sequence of operations to bulk send.</param>
		/// <param name="pageNumber">The positional index of the page.</param>
		/// <returns>A bulk update request composed of the requests.</returns>
		private UpdateRequest PageToRequest(IList<ILdapRequestObject> page, int pageNumber)
		{
			// Page indexes start at 0 but sequence numbers start at 1, which is why BulkEndRequest
			// sends the page count plus one.
			return new UpdateRequest(pageNumber + 1, page);
		}

		/// <summary>
		/// Converts a response message to results.
		/// </summary>
		/// <param name="response">The response to parse into results.</param>
		/// <param name="page">The page which was sent for processing.</param>
		/// <returns>A sequence of LDAP results representing individual operations within the bulk update.</returns>
		private IEnumerable<ILdapResult> ResponseToResults(LdapMessage response, UpdateRequest page)
		{
			// Use the extended operation parser.
			var extendedResponse = (ExtendedResponse)response.Operation;

			// Aggregate successful operations.
			ILdapResult[] results = page.Requests.Select(request => new LdapResult(ResultCode.Success, request.DN, string.Empty)).Cast<ILdapResult>().ToArray();

			// Short-circuit success.
			if (extendedResponse.ResultCode == ResultCode.Success)
			{
				// Every operation in the page defaults to success under its own DN. Only the
				// offsets the server reports as errors are replaced below.
				return results;
			}

			// Update the sequence with the error entries.
			new UpdateResponse(extendedResponse).Errors.Visit(error => results[error.Key -1] = error.Value);

			// Return the merged sequence.
			return results;
		}

		/// <summary>
		/// Converts a response message to results asynchronously.
		/// </summary>
		/// <param name="response">The response to parse into results.</param>
		/// <param name="page">The page which was sent for processing.</param>
		/// <returns>A sequence of LDAP results representing individual operations within the bulk update.</returns>
		private async Task<IEnumerable<ILdapResult>> ResponseToResults(Task<LdapMessage> response, UpdateRequest page)
		{
			// This overload lets the task-returning sends be zipped with their pages and awaited
			// together.
			return ResponseToResults(await response, page);
		}
		#endregion
	}
}
