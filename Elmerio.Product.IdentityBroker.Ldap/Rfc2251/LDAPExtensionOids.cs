namespace Elmerio.Product.IdentityBroker.LDAPExtensions
{
    /// <summary>The extended operations the gateway serves.</summary>
    public static class LDAPExtensionOids
    {
        /// <summary>StartTLS (RFC 4511).</summary>
        public const string StartTLS = "1.3.6.1.4.1.1466.20037";
        /// <summary>Password modify (RFC 3062).</summary>
        public const string PasswordModify = "1.3.6.1.4.1.4203.1.11.1";
        /// <summary>StartLBURPRequest (RFC 4373).</summary>
        public const string StartLBURP = "1.3.6.1.1.17.1";
        /// <summary>EndLBURPRequest (RFC 4373).</summary>
        public const string EndLBURP = "1.3.6.1.1.17.3";
        /// <summary>LBURPUpdateRequest (RFC 4373).</summary>
        public const string LBURPUpdate = "1.3.6.1.1.17.5";
        /// <summary>The unsolicited notice of disconnection (RFC 4511).</summary>
        public const string NoticeOfDisconnection = "1.3.6.1.4.1.1466.20036";
    }
}
