namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>sasl [3] SaslCredentials.</summary>
    public class RfcSASLAuthentication : RfcAuthenticationChoice
    {
        /// <summary>Creates the choice.</summary>
        public RfcSASLAuthentication(string mechanism, byte[] credentials)
        {
            Mechanism = mechanism;
            Credentials = credentials;
        }

        /// <summary>The SASL mechanism.</summary>
        public string Mechanism { get; private set; }

        /// <summary>The credentials, or null.</summary>
        public byte[] Credentials { get; private set; }
    }
}
