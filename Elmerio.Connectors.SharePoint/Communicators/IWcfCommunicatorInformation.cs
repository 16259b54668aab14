namespace ZenmeDor.Communicator
{
    using System;
    using System.Security.Principal;

    /// <summary>
    /// Where and as whom a WCF communicator connects.
    /// </summary>
    public interface IWcfCommunicatorInformation
    {
        /// <summary>Gets the endpoint address.</summary>
        Uri EndpointAddress { get; }

        /// <summary>Gets the name of an endpoint configuration in the application configuration, or null for the default binding.</summary>
        string EndpointConfigurationName { get; }

        /// <summary>Gets the domain of the endpoint user.</summary>
        string EndpointDomain { get; }

        /// <summary>Gets the endpoint user, or null to connect with the process credentials.</summary>
        string EndpointUsername { get; }

        /// <summary>Gets the password of the endpoint user.</summary>
        string EndpointPassword { get; }

        /// <summary>Gets the impersonation level the service may use.</summary>
        TokenImpersonationLevel EndpointTokenImpersonationLevel { get; }
    }
}
