using System;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>
    /// LDAPResult ::= SEQUENCE { resultCode, matchedDN, diagnosticMessage, referral [3] OPTIONAL }.
    /// A plain result is sent as an ExtendedResponse unless its identifier is replaced.
    /// </summary>
    public class RfcLdapResult : Asn1Sequence, IRfcResponse
    {
        /// <summary>The identifier of an ExtendedResponse.</summary>
        protected const int ExtendedResponseTag = 24;

        private readonly RfcLDAPResultCode _ResultCode;
        private readonly RfcLdapDN _MatchedDN;
        private readonly RfcLdapString _ErrorMessage;

        /// <summary>Creates the result.</summary>
        public RfcLdapResult(RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral = null)
            : this(ExtendedResponseTag, resultCode, matchedDN, errorMessage, referral)
        {
        }

        /// <summary>Creates the result under an application tag.</summary>
        protected RfcLdapResult(int applicationTag, RfcLDAPResultCode resultCode, RfcLdapDN matchedDN, RfcLdapString errorMessage, RfcReferral referral)
            : base(new Asn1Identifier(Asn1Identifier.Application, true, applicationTag))
        {
            if (resultCode == null) throw new ArgumentNullException("resultCode");
            _ResultCode = resultCode;
            _MatchedDN = matchedDN ?? new RfcLdapDN(string.Empty);
            _ErrorMessage = errorMessage ?? new RfcLdapString(string.Empty);
            Add(_ResultCode);
            Add(_MatchedDN);
            Add(_ErrorMessage);
            Add(referral);
        }

        /// <inheritdoc />
        public IAsn1Enumerated GetResultCode()
        {
            return _ResultCode;
        }

        /// <summary>The result code as sent.</summary>
        public RfcLDAPResultCode ResultCode
        {
            get { return _ResultCode; }
        }

        /// <inheritdoc />
        public RfcLdapDN GetMatchedDN()
        {
            return _MatchedDN;
        }

        /// <inheritdoc />
        public RfcLdapString GetErrorMessage()
        {
            return _ErrorMessage;
        }
    }
}
