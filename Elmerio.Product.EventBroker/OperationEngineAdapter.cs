using System;

namespace Elmerio.Product.EventBroker
{
	/// <summary>An adapter as a means to start and stop the operation engine.</summary>
	public class OperationEngineAdapter : IOperationEngineAdapter
	{
		private readonly IOperationEngine _OperationEngine;

		/// <summary>Initializes a new instance of the <see cref="OperationEngineAdapter"/> class.</summary>
		/// <param name="operationEngine">The operation engine.</param>
		/// <exception cref="ArgumentNullException"><paramref name="operationEngine"/> is <see langword="null" />.</exception>
		public OperationEngineAdapter(IOperationEngine operationEngine)
		{
			if (operationEngine == null) throw new ArgumentNullException("operationEngine");
			// The engine reference is fixed here, so Start and Stop always act on the same engine.
			_OperationEngine = operationEngine;
		}

		/// <summary>Starts the operation engine.</summary>
		public void Start()
		{
			// This only starts the engine's scheduler and adds no guard, so calling Start twice
			// passes both calls straight to the engine.
			_OperationEngine.StartScheduler();
		}

		/// <summary>Stops the operation engine.</summary>
		public void Stop()
		{
			// Like Start, this passes straight through; repeated or out-of-order calls are
			// handled, or not, by the engine.
			_OperationEngine.StopScheduler();
		}
	}
}
