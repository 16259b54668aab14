/*
 * Runs an operation list when Execute is called. It reports progress to subscribers through five
 * events: start, finish, change, fault and stop.
 */
using System;

namespace Elmerio.Product.EventBroker
{
	public interface IOperationListExecutor : IDisposable
	{
		event OperationListStartEventHandler OnStart;
		event OperationListFinishedEventHandler OnFinished;
		event OperationListChangedEventHandler OnChanged;
		event OperationListFaultedEventHandler OnFaulted;
		event OperationListStoppedEventHandler OnStopped;
		void Execute();
	}
}
