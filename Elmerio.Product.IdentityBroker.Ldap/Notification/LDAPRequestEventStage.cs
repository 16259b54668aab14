using System;
using System.Collections.Generic;
using ZenmeDor;
using ZenmeDor.IO;
using Elmerio.IdentityBroker.LDAP.Engine.Notification;

namespace Elmerio.IdentityBroker.LDAP.Engine.Notification
{
    using Elmerio.Product.IdentityBroker;

    /// <summary>The stage of a handled request.</summary>
    public enum LDAPRequestEventStage
    {
        /// <summary>The request started.</summary>
        Started,
        /// <summary>The request completed.</summary>
        Completed,
        /// <summary>The request failed.</summary>
        Errored
    }
}
