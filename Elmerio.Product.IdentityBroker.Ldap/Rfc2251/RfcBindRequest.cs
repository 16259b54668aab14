namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>BindRequest [APPLICATION 0].</summary>
    public class RfcBindRequest : RfcRequestBase
    {
        /// <summary>Creates the request.</summary>
        public RfcBindRequest(int version, string name, RfcAuthenticationChoice authenticationChoice)
            : base(LogicalRequestType.Bind, name)
        {
            Version = new Asn1Integer(version);
            Name = name ?? string.Empty;
            AuthenticationChoice = authenticationChoice;
        }

        /// <summary>The protocol version.</summary>
        public Asn1Integer Version { get; private set; }

        /// <summary>The bind name as sent.</summary>
        public string Name { get; private set; }

        /// <summary>The authentication choice.</summary>
        public RfcAuthenticationChoice AuthenticationChoice { get; private set; }
    }
}
