using System;
using System.Threading.Tasks;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Common request interface.
    /// </summary>
    public interface ILdapRequest
    {
        /// <summary>
        /// DN for an entry
        /// </summary>
        string DN { get; }

        /// <summary>
        /// Sends the request and synchronously returns the result.  The two abstract methods are
        /// supplied to allow the messages to be sent and to receive responses.
        /// Application use for send and recv are overlapped with sending and receiving on a single
        /// connection.
        /// </summary>
        /// <param name="send"></param>
        /// <param name="recv"></param>
        /// <returns></returns>
        ILdapResult Send(Func<ILdapRequestObject, int> send, Func<int, LdapMessage> recv);

        /// <summary>
        /// Asynchronous variant of Send.  Returns the result using a Task.
        /// </summary>
        /// <param name="sendAsync"></param>
        /// <param name="recvAsync"></param>
        /// <returns></returns>
        Task<ILdapResult> SendAsync(Func<ILdapRequestObject, Task<int>> sendAsync, Func<int, Task<LdapMessage>> recvAsync);
    }
}
