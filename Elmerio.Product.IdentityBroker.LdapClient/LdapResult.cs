using System;
using System.Collections.Generic;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// LdapResult
    /// The LDAPResult type is a common component of many of the protocol
    /// operations. It consists of an indication of success or failure, and in
    /// the case of failure, an indication of the reason for the failure and a
    /// diagnostic message that may be returned to a human user.
    ///     LDAPResult ::= SEQUENCE {
    ///         resultCode ENUMERATED {
    ///             success                      (0),
    ///             operationsError              (1),
    ///             protocolError                (2),
    ///             timeLimitExceeded            (3),
    ///             sizeLimitExceeded            (4),
    ///             compareFalse                 (5),
    ///             compareTrue                  (6),
    ///             authMethodNotSupported       (7),
    ///             strongAuthRequired           (8),
    ///                          -- 9 reserved --
    ///             referral                     (10),
    ///             adminLimitExceeded           (11),
    ///             unavailableCriticalExtension (12),
    ///             confidentialityRequired      (13),
    ///             saslBindInProgress           (14),
    ///             noSuchAttribute              (16),
    ///             undefinedAttributeType       (17),
    ///             inappropriateMatching        (18),
    ///             constraintViolation          (19),
    ///             attributeOrValueExists       (20),
    ///             invalidAttributeSyntax       (21),
    ///                          -- 22-31 unused --
    ///             noSuchObject                 (32),
    ///             aliasProblem                 (33),
    ///             invalidDNSyntax              (34),
    ///             -- 35 reserved for undefined isLeaf --
    ///             aliasDereferencingProblem    (36),
    ///                          -- 37-47 unused --
    ///             inappropriateAuthentication  (48),
    ///             invalidCredentials           (49),
    ///             insufficientAccessRights     (50),
    ///             busy                         (51),
    ///             unavailable                  (52),
    ///             unwillingToPerform           (53),
    ///             loopDetect                   (54),
    ///                          -- 55-63 unused --
    ///             namingViolation              (64),
    ///             objectClassViolation         (65),
    ///             notAllowedOnNonLeaf          (66),
    ///             notAllowedOnRDN              (67),
    ///             entryAlreadyExists           (68),
    ///             objectClassModsProhibited    (69),
    ///             -- 70 reserved for CLDAP --
    ///             affectsMultipleDSAs          (71),
    ///                          -- 72-79 unused --
    ///             other                        (80),
    ///             -- 81-90 reserved for APIs --
    ///             },
    ///         matchedDN LDAPDN,
    ///         errorMessage LDAPString }
    /// </summary>
    public class LdapResult : Asn1Sequence, ILdapResult
    {
        #region Fields

        /// <summary>
        /// Positions of the three LDAPResult components inside the decoded sequence; subclasses
        /// that reuse this class keep the same order.
        /// </summary>
        const int ResultCodeIndex = 0;
        const int DNIndex = 1;
        const int ErrorIndex = 2;

        /// <summary>
        /// Each component is decoded on first access only, so a malformed field fails when its
        /// property is read, not at construction.
        /// </summary>
        Lazy<ResultCode> _ResultCode;
        Lazy<string> _MatchedDN;
        Lazy<string> _ErrorMessage;

        #endregion

        #region Constructors

        public LdapResult(Asn1Tag tag, byte[] contents)
            : base(tag, contents)
        {
            Init();
        }

        public LdapResult(ResultCode resultCode, string matchedDN, string errorMessage)
            : base((Asn1Enumerated)(Enum)resultCode, (Asn1OctetString)matchedDN, (Asn1OctetString)errorMessage)
        {
            Init();
        }

        #endregion

        #region Properties

        public ResultCode ResultCode { get { return _ResultCode.Value; } }

        public string MatchedDN { get { return _MatchedDN.Value; } }

        public string ErrorMessage { get { return _ErrorMessage.Value; } }

        /// <summary>
        /// Always a fresh empty array; subclasses that carry controls override this.
        /// </summary>
        public virtual IList<IControl> Controls { get { return new IControl[0]; } }

        #endregion

        /// <summary>
        /// Both constructors must call this, since the lazies are only created here.
        /// </summary>
        private void Init()
        {
            _ResultCode = new Lazy<ResultCode>(
                () =>
                {
                    // A missing element surfaces as ArgumentOutOfRangeException from the indexer
                    // and is rethrown with the field name and index.
                    try
                    {
                        // The enumerated value is narrowed to int before the cast, so a value
                        // outside the int range is not turned into a ResultCode faithfully.
                        return (ResultCode)(int)((Asn1Enumerated)this[ResultCodeIndex]).Value;
                    }
                    catch (ArgumentOutOfRangeException aoex)
                    {
                        throw HandleOutOfRangeException("ResultCode", "LdapResult", ResultCodeIndex, aoex);
                    }
                });
            _MatchedDN = new Lazy<string>(
                () =>
                {
                    try
                    {
                        // An empty matched DN is still an element, so this only throws when the
                        // element is absent.
                        return (string)(Asn1OctetString)this[DNIndex];
                    }
                    catch (ArgumentOutOfRangeException aoex)
                    {
                        throw HandleOutOfRangeException("MatchedDN", "LdapResult", DNIndex, aoex);
                    }
                });
            _ErrorMessage = new Lazy<string>(
                () =>
                {
                    try
                    {
                        return (string)(Asn1OctetString)this[ErrorIndex];
                    }
                    catch (ArgumentOutOfRangeException aoex)
                    {
                        throw HandleOutOfRangeException("ErrorMessage", "LdapResult", ErrorIndex, aoex);
                    }
                });
        }
    }
}
