/*
 * Asks a remote WCF service whether changes are available for the configured adapter id. Each
 * Check opens a new channel from a ChannelFactory that is built on the first call and reused after
 * that. The channel is closed after the call, or aborted if it faulted. Dispose closes the shared
 * factory.
 */
using System;
using System.ServiceModel;
using ZenmeDor;

namespace Elmerio.Product.EventBroker {
	public class IdentityBrokerChangesPlugIn : ICheckOperation, IDisposable {

		private readonly IdentityBrokerChangesConfiguration _Configuration;
		private readonly Uri _EndPointAddress;
		private readonly string _EndPointConfigurationName;
		private ChannelFactory<IChangesAvailableAdapter> _Factory;

		public IdentityBrokerChangesPlugIn(IdentityBrokerChangesConfiguration configuration, Uri endPointAddress, string endPointConfigurationName) {
			_Configuration = configuration;
			_EndPointAddress = endPointAddress;
			_EndPointConfigurationName = endPointConfigurationName;
		}

		#region ICheckOperation Members

		public bool Check() {
			IChangesAvailableAdapter adapter = GetAdapter();
			ICommunicationObject channel = (ICommunicationObject)adapter;
			try {
				return adapter.ChangesAvailable(_Configuration.AdapterId);
			} finally {
				// This runs even when ChangesAvailable throws. Close on a faulted WCF channel
				// throws, so a faulted channel is aborted instead.
				if (channel.State == CommunicationState.Faulted) {
					channel.Abort();
				} else {
					channel.Close();
				}
			}
		}

		#endregion ICheckOperation Members

		private IChangesAvailableAdapter GetAdapter() {
			EndpointAddress endpointAddress = new EndpointAddress(_EndPointAddress);
			// The factory is built once from the endpoint configuration name and the address, then
			// reused for every later channel.
			if (_Factory == null) {
				_Factory = new ChannelFactory<IChangesAvailableAdapter>(_EndPointConfigurationName, endpointAddress);
			}
			return _Factory.CreateChannel();
		}

		public void Dispose() {
			// If Check never ran, no factory exists and Dispose does nothing.
			if (_Factory != null) {
				_Factory.Close();
			}
		}

	}
}
