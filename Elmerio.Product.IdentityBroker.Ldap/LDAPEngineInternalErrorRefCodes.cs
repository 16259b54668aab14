namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// LDAPEngineInternalErrorRefCodes class.
	/// </summary>
	/// <remarks>
	/// This class will contain MPH_REF_Code values that are raised with an "Internal Error" in the LDAP Engine.
	/// Using "Ref" codes to assist users in knowing which point in the code was raising the error and supporting with the investigation.
	/// </remarks>
	public static class LDAPEngineInternalErrorRefCodes
	{
		/// <summary>
		/// AddRequestHandlerAddEntityErrored constant.
		/// </summary>
		public const int AddRequestHandlerAddEntityErrored = 1;

		/// <summary>
		/// AddRequestHandlerAddReturnedFail constant.
		/// </summary>
		public const int AddRequestHandlerAddReturnedFail = 2;

		/// <summary>
		/// AddRequestHandlerInnerApplyTransformFailed constant.
		/// </summary>
		public const int AddRequestHandlerInnerApplyTransformFailed = 3;

		/// <summary>
		/// DeleteRequestHandlerDeleteReturnedFail constant.
		/// </summary>
		public const int DeleteRequestHandlerDeleteReturnedFail = 4;

		/// <summary>
		/// ModDNRequestHandlerModDNReturnedFail constant.
		/// </summary>
		public const int ModDNRequestHandlerModDNReturnedFail = 5;

		/// <summary>
		/// ModDNRequestHandlerInnerApplyTransformFailed constant.
		/// </summary>
		public const int ModDNRequestHandlerInnerApplyTransformFailed = 6;

		/// <summary>
		/// ModifyRequestHandlerModifyEntityErrored constant.
		/// </summary>
		public const int ModifyRequestHandlerModifyEntityErrored = 7;

		/// <summary>
		/// ModifyRequestHandlerModifyReturnedFail constant.
		/// </summary>
		public const int ModifyRequestHandlerModifyReturnedFail = 8;

		/// <summary>
		/// ModifyRequestHandlerInnerApplyTransformFailed constant.
		/// </summary>
		public const int ModifyRequestHandlerInnerApplyTransformFailed = 9;

		/// <summary>
		/// LDAPConnectionTryReadMessageException constant.
		/// </summary>
		public const int LDAPConnectionTryReadMessageException = 10;

		/// <summary>
		/// LDAPConnectionRespondToMessageAsyncException constant.
		/// </summary>
		public const int LDAPConnectionRespondToMessageAsyncException = 11;
	}
}
