/*
 * Talks to an Identity Broker service whose base address is EndPointAddress, building the
 * management-studio and changes service URIs from its scheme, host and port. GetAdapters opens a
 * WCF channel through a named endpoint configuration for each call, and TestConnection only checks
 * that a TCP connection to the host and port succeeds. EndPointAddress must be set before either
 * is used, or a NullReferenceException follows.
 */
using System;
using System.Net.Sockets;
using System.ServiceModel;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	public class IdentityBrokerAgent : IIdentityBrokerAgent
	{
		#region Endpoint strings

		private const string AddressSlash = @"/";

		private const string ManagementStudioAddressEnd = @"IdentityBroker/IdentityBrokerManagementStudio.svc";
		private const string ChangesAddressEnd = @"IdentityBroker/ChangesAvailableAdapter.svc";

		#endregion
		
		public Uri EndPointAddress { get; set; }

		/// <summary>
		/// Any path on EndPointAddress is dropped; only the authority is kept.
		/// </summary>
		public Uri ManagementStudioAddress { get { return GetFullUri(ManagementStudioAddressEnd); } }

		public Uri ChangesAddress { get { return GetFullUri(ChangesAddressEnd); } }

		public string ManagementStudioConfigurationName { get; set; }

		public string ChangesConfigurationName { get; set; }

		#region IIdentityBroker

		public IAdapterRemotingConfiguration[] GetAdapters()
		{
			// The channel factory is disposed once the adapters are returned.
			using (var cf = GetManagementStudioChannelFactory())
			{
				var managementStudioAdapter = cf.CreateChannel();
				return managementStudioAdapter.GetAdapters();
			}
		}

		#endregion

		#region IAgent

		public void TestConnection()
		{
			// Proves only that the port accepts a TCP connection, not that the service answers.
			using (var tc = new TcpClient())
			{
				tc.Connect(EndPointAddress.Host,
					EndPointAddress.Port);
			}
		}

		#endregion

		#region Disposable

		public void Dispose()
		{
			// nop
		}

		#endregion

		private ChannelFactory<IIdentityBrokerEngineNotificationCollector> GetManagementStudioChannelFactory()
		{
			var address = new EndpointAddress(ManagementStudioAddress);

			return new ChannelFactory<IIdentityBrokerEngineNotificationCollector>(ManagementStudioConfigurationName, address);
		}

		private Uri GetFullUri(string urlEnd)
		{
			var authority = EndPointAddress.GetLeftPart(UriPartial.Authority);
			var authorityWithSlashOnEnd = authority.EndsWith(AddressSlash) ? authority : authority + AddressSlash;
			return new Uri(authorityWithSlashOnEnd + urlEnd);
		}
	}
}
