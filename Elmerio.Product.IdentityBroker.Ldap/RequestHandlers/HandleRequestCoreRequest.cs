/*
 * Carries one request through core handling. The request and its bulk position are fixed at
 * construction. The entity, response and adapter stay unset until the code that processes the
 * request assigns them.
 */
using Elmerio.Product.IdentityBroker.Rfc2251;


namespace Elmerio.Product.IdentityBroker.RequestHandlers
{
	public class HandleRequestCoreRequest : IHandleRequestCoreRequest
	{
		#region Constructors
		public HandleRequestCoreRequest(IRfcRequest request)
		{
			// -1 is the bulk position used when none is given.
			BulkPosition = -1;
			Request = request;
        }

		public HandleRequestCoreRequest(int bulkPosition, IRfcRequest request)
		{
			BulkPosition = bulkPosition;
			Request = request;
		}
		#endregion

		#region Properties
		public int BulkPosition { get; private set; }

		public IRfcRequest Request { get; private set; }

	    public IAdapterEntity Entity { get; set; }

	    public IRfcResponse Response { get; set; }

	    public IOperationalAdapter Adapter { get; set; }
        #endregion
    }
}
