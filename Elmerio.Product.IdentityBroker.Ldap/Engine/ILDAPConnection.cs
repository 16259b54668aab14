using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>One client connection.</summary>
    public interface ILDAPConnection : IDisposable
    {
        /// <summary>Reads and answers messages until the client goes.</summary>
        void Start(object obj = null);

        /// <summary>Whether the client is still connected.</summary>
        bool IsConnectionAvailable { get; }

        /// <summary>The client's address.</summary>
        string Address { get; }

        /// <summary>When the client connected (UTC).</summary>
        DateTime InitialConnectTime { get; }

        /// <summary>Closes the connection.</summary>
        void CloseConnection();

        /// <summary>Cancels the handling of a message.</summary>
        void AbandonResponse(int messageId);
    }
}
