/*
 * Exposes the security engine found among the registered plug-ins as an ISecurityEngine. Each
 * member forwards straight to Engine, so the results and exceptions are the engine's own.
 */
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using ZenmeDor;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The security engine as registered in the plug-ins.</summary>
    public class SecurityEngineAccessor : EngineAccessorBase<ISecurityEngine, SecurityEnginePlugInKey>, ISecurityEngine
    {
        /// <summary>Creates the accessor.</summary>
        public SecurityEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugIns) : base(plugIns) { }

        /// <inheritdoc />
        public X509Certificate2 Certificate
        {
            // Read through on every access and never cached here, so a certificate the engine
            // changes shows up at once.
            get { return Engine.Certificate; }
        }

        /// <inheritdoc />
        public void InitializeThread()
        {
            Engine.InitializeThread();
        }

        /// <inheritdoc />
        public void RequireLDAPAccessLevel(LDAPAccessLevel level)
        {
            Engine.RequireLDAPAccessLevel(level);
        }

        /// <inheritdoc />
        public bool AuthenticateLDAPUser(string name, string password)
        {
            // Returns the engine's answer as it is; no check of the name or password happens at
            // this level.
            return Engine.AuthenticateLDAPUser(name, password);
        }
    }
}
