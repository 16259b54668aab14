using System;
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Provides access to the AlertEngine plugin
	/// </summary>
	public class AlertEngineAccessor
		: ElmerioEngineAccessor<AlertEnginePlugInKey, IAlertEngine>, IAlertEngine
		, IDisposable

	{
		public AlertEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugInsDictionary)
			: base(plugInsDictionary)
		{
		}

		/// <summary>
		/// The shared key instance selects which entry of the plug-ins dictionary this accessor
		/// reads.
		/// </summary>
		protected override AlertEnginePlugInKey Key
		{
			get { return AlertEnginePlugInKey.Instance; }
		}

		public EngineState State
		{
			// The plug-in is cast to each interface in turn, so a plug-in that does not implement
			// it throws InvalidCastException here.
			get { return ((IEngineState)this.PlugIn).State; }
		}

		/// <summary>
		/// A Guid which represents the version of the status information
		/// </summary>
		public Guid ChangeId
		{
			get { return ((IEngineStatus)this.PlugIn).ChangeId; }
		}

		/// <summary>
		/// Notifications pass straight through to the engine; the accessor adds no filtering or
		/// queuing.
		/// </summary>
		public void Notify(IAlertNotification message)
		{
			((INotificationSink<IAlertNotification>)this.PlugIn).Notify(message);
		}

		public IEnumerable<AlertInformation> CurrentAlerts
		{
			get { return this.PlugIn.CurrentAlerts; }
		}
	}
}
