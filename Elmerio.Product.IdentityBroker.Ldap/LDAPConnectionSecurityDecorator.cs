using ZenmeDor;
using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A <see cref="ILDAPConnection"/> implementation which decorates another with security checks.
    /// </summary>
    public class LDAPConnectionSecurityDecorator : ILDAPConnection
    {
        /// <summary>
        /// Every member simply forwards to this connection; the decorator adds no per-call checks
        /// of its own.
        /// </summary>
        private readonly ILDAPConnection _DecoratedConnection;

        /// <summary>
        /// Initializes a new instance of the <see cref="LDAPConnectionSecurityDecorator"/> class.
        /// </summary>
        /// <param name="decoratedConnection">
        /// The <see cref="ILDAPConnection"/> implementation to decorate with security.
        /// </param>
        /// <param name="securityEngine">
        /// The security engine to use.
        /// </param>
        public LDAPConnectionSecurityDecorator(
            ILDAPConnection decoratedConnection,
            ISecurityEngine securityEngine)
        {
            // The security engine is not null-checked here, so a null engine fails with a
            // NullReferenceException when the thread is initialized.
            if (decoratedConnection == null) throw new ArgumentNullException("decoratedConnection");

            _DecoratedConnection = decoratedConnection;

            // ensure that the security context is established within the 
            // same thread as this object instance was created.
            securityEngine.InitializeThread();
        }
        
        /// <see cref="ILDAPConnection.Start"/>
        public void Start(object obj = null)
        {
            // Start is forwarded unchanged, so the security context set up in the constructor
            // applies only if the decorated connection runs on the constructing thread.
            _DecoratedConnection.Start(obj);
        }

        /// <see cref="ILDAPConnection.IsConnectionAvailable"/>
        public bool IsConnectionAvailable
        {
            get { return _DecoratedConnection.IsConnectionAvailable; }
        }

        /// <see cref="ILDAPConnection.Address"/>
        public string Address
        {
            get { return _DecoratedConnection.Address; }
        }

        /// <see cref="ILDAPConnection.InitialConnectTime"/>
        public DateTime InitialConnectTime
        {
            get { return _DecoratedConnection.InitialConnectTime; }
        }

        /// <see cref="ILDAPConnection.Dispose"/>
        public void Dispose()
        {
            // Disposal is delegated, so the decorated connection is released through this
            // decorator and must not be disposed separately.
            _DecoratedConnection.Dispose();
        }

        /// <see cref="ILDAPConnection.CloseConnection()"/>
        public void CloseConnection()
        {
            _DecoratedConnection.CloseConnection();
        }

        /// <see cref="ILDAPConnection.AbandonResponse"/>
        public void AbandonResponse(int messageId)
        {
            // Abandoning a response needs no access check here; the abandon request itself is
            // gated by the handler decorators.
            _DecoratedConnection.AbandonResponse(messageId);
        }
    }
}
