/*
 * Contract for an agent reached through URIs, with a settable endpoint, two get-only addresses and
 * settable configuration names.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public interface IIdentityBrokerAgent : IAgent, IDisposable
    {
        Uri EndPointAddress { get; set; }

        Uri ManagementStudioAddress { get; }

        Uri ChangesAddress { get; }

        string ManagementStudioConfigurationName
        {
            get;
            set;
        }

        string ChangesConfigurationName
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the adapter remoting configurations as an array.
        /// </summary>
        IAdapterRemotingConfiguration[] GetAdapters();
    }
}
