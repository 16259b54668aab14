using System;

namespace Elmerio.Product.EventBroker
{
	/// <summary>Event arguments of a notification from an operation list faulting notification.</summary>
	public class OperationListFaultedEventArgs : OperationListOperationEventArgsBase, IOperationListFaultedEventArgs
	{
		private readonly int _RetryCount;
		private readonly Exception _Exception;

		/// <summary>Initializes a new instance of the <see cref="OperationListFaultedEventArgs"/> class.</summary>
		/// <param name="operationListId">The operation list identifier.</param>
		/// <param name="operationListName">The name of the operation list.</param>
		/// <param name="operationId">The operation identifier.</param>
		/// <param name="exception">The exception.</param>
		/// <param name="retryCount">The retry count.</param>
		/// <exception cref="ArgumentNullException">
		/// <para><paramref name="operationListName"/> is <see langword="null" />.</para>
		/// <para>- or -</para>
		/// <para><paramref name="exception"/> is <see langword="null" />.</para>
		/// </exception>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <para><paramref name="operationListId"/> is <see cref="Guid.Empty"/>].</para>
		/// <para>- or -</para>
		/// <para><paramref name="operationId" /> is <see cref="Guid.Empty" />.</para>
		/// </exception>
		public OperationListFaultedEventArgs(Guid operationListId, string operationListName, Guid operationId, Exception exception, int retryCount) : base(operationListId, operationListName, operationId)
		{
			// A fault must carry its cause, so a null exception is rejected.
			if (exception == null) throw new ArgumentNullException("exception");

			_Exception = exception;
			// The retry count is not range checked, so zero or negative values pass through
			// unchanged.
			_RetryCount = retryCount;
		}

		/// <summary>Gets the exception.</summary>
		/// <value>The exception.</value>
		public Exception Exception
		{
			// This is the same exception instance that was passed in, not a copy.
			get { return _Exception; }
		}

		/// <summary>Gets the retry count.</summary>
		/// <value>The retry count.</value>
		public int RetryCount
		{
			// The value is stored exactly as given and is not changed by this class.
			get { return _RetryCount; }
		}
	}
}
