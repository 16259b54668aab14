namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>
    /// LDAP resultCode (RFC 4511 section 4.1.9).
    /// </summary>
    public class RfcLDAPResultCode : Asn1Enumerated
    {
        /// <summary>success (0).</summary>
        public static readonly RfcLDAPResultCode Success = new RfcLDAPResultCode(0);
        /// <summary>operationsError (1).</summary>
        public static readonly RfcLDAPResultCode OperationsError = new RfcLDAPResultCode(1);
        /// <summary>protocolError (2).</summary>
        public static readonly RfcLDAPResultCode ProtocolError = new RfcLDAPResultCode(2);
        /// <summary>sizeLimitExceeded (4).</summary>
        public static readonly RfcLDAPResultCode SizeLimitExceeded = new RfcLDAPResultCode(4);
        /// <summary>compareFalse (5).</summary>
        public static readonly RfcLDAPResultCode CompareFalse = new RfcLDAPResultCode(5);
        /// <summary>compareTrue (6).</summary>
        public static readonly RfcLDAPResultCode CompareTrue = new RfcLDAPResultCode(6);
        /// <summary>authMethodNotSupported (7).</summary>
        public static readonly RfcLDAPResultCode AuthMethodNotSupported = new RfcLDAPResultCode(7);
        /// <summary>unavailableCriticalExtension (12).</summary>
        public static readonly RfcLDAPResultCode UnavailableCriticalExtension = new RfcLDAPResultCode(12);
        /// <summary>noSuchAttribute (16).</summary>
        public static readonly RfcLDAPResultCode NoSuchAttribute = new RfcLDAPResultCode(16);
        /// <summary>undefinedAttributeType (17).</summary>
        public static readonly RfcLDAPResultCode UndefinedAttributeType = new RfcLDAPResultCode(17);
        /// <summary>noSuchObject (32).</summary>
        public static readonly RfcLDAPResultCode NoSuchObject = new RfcLDAPResultCode(32);
        /// <summary>invalidDNSyntax (34).</summary>
        public static readonly RfcLDAPResultCode InvalidDNSyntax = new RfcLDAPResultCode(34);
        /// <summary>invalidCredentials (49).</summary>
        public static readonly RfcLDAPResultCode InvalidCredentials = new RfcLDAPResultCode(49);
        /// <summary>insufficientAccessRights (50).</summary>
        public static readonly RfcLDAPResultCode InsufficientAccessRights = new RfcLDAPResultCode(50);
        /// <summary>unavailable (52).</summary>
        public static readonly RfcLDAPResultCode Unavailable = new RfcLDAPResultCode(52);
        /// <summary>unwillingToPerform (53).</summary>
        public static readonly RfcLDAPResultCode UnwillingToPerform = new RfcLDAPResultCode(53);
        /// <summary>objectClassViolation (65).</summary>
        public static readonly RfcLDAPResultCode ObjectClassViolation = new RfcLDAPResultCode(65);
        /// <summary>notAllowedOnRDN (67).</summary>
        public static readonly RfcLDAPResultCode NotAllowedOnRDN = new RfcLDAPResultCode(67);
        /// <summary>entryAlreadyExists (68).</summary>
        public static readonly RfcLDAPResultCode EntryAlreadyExists = new RfcLDAPResultCode(68);
        /// <summary>other (80).</summary>
        public static readonly RfcLDAPResultCode Other = new RfcLDAPResultCode(80);
        /// <summary>other (80), under the name the bulk code uses.</summary>
        public static readonly RfcLDAPResultCode OtherError = Other;

        /// <summary>Creates a code from its number.</summary>
        public RfcLDAPResultCode(int value)
            : base(value)
        {
        }
    }
}
