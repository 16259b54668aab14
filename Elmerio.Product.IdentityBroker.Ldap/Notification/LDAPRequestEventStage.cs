namespace Elmerio.IdentityBroker.LDAP.Engine.Notification
{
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
