namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// LDAP outcomes for requests.
    /// </summary>
    public enum ResultCode
    {
        /// <summary>
        /// Request was performed successfully and conforms to expectations.
        /// </summary>
        Success = 0,

        /// <summary>
        /// A general errors occurred.
        /// </summary>
        OperationsError = 1,

        /// <summary>
        /// The request did not conform to LDAP V3 protocol.
        /// </summary>
        ProtocolError = 2,

        /// <summary>
        /// Caller has reached an internal time limit.
        /// </summary>
        TimeLimitExceeded = 3,

        /// <summary>
        /// Caller has reached its internal size limit.
        /// </summary>
        SizeLimitExceeded = 4,

        /// <summary>
        /// The comparison between attribute and value outcome 
        /// </summary>
        CompareFalse = 5,
        /// <summary>
        /// Values are the LDAP wire result numbers, so they must not be renumbered. Gaps such as 9
        /// and 15 have no name, and casting such a code still gives a value that matches no member.
        /// </summary>
        CompareTrue = 6,
        AuthMethodNotSupported = 7,
        StrongerAuthRequired = 8,
        Referral = 10,
        AdminLimitExceeded = 11,
        UnavailableCriticalExtension = 12,
        ConfidentialityRequired = 13,
        SaslBindInProgress = 14,
        NoSuchAttribute = 16,
        UndefinedAttributeType = 17,
        InappropriateMatching = 18,
        ConstraintViolation = 19,
        AttributeOrValueExists = 20,
        InvalidAttributeSyntax = 21,
        NoSuchObject = 32,
        AliasProblem = 33,
        InvalidDNSytnax = 34,
        AliasDereferencingProblem = 36,
        InappropriateAuthentication = 48,
        InvalidCredentials = 49,
        InsufficientAccessRights = 50,
        Busy = 51,
        Unavailable = 52,
        UnwillingToPerform = 53,
        LoopDetect = 54,
        NamingViolation = 64,
        ObjectClassViolation = 65,
        NotAllowedOnNonLeaf = 66,
        NotAllowedOnRDN = 67,
        EntryAlreadyExists = 68,
        ObjectClassModsProhibited = 69,
        AffectsMultipleDSAs = 71,
        /// <summary>
        /// Catch-all code used by servers for errors not covered above.
        /// </summary>
        Other = 80
    }
}
