namespace Elmerio.Product.IdentityBroker
{
    using static Asn1Tag;

    /// <summary>
    /// Represents a <![CDATA[<BindRequest>]]> element as defined in RFC:2251
    /// </summary>
    /// <remarks>
    /// <para>Conforms to RFC:2251 - 4.2.1</para>
    /// </remarks>
    public class BindRequest : AbstractSequenceRequest
    {
        public static readonly Asn1Tag DefinedTag = Application(0, true);

        /// <summary>
        /// Initializes a new instance of the <see cref="BindRequest"/> class.
        /// </summary>
        /// <param name="contents">The contents.</param>
        public BindRequest(byte[] contents)
            : base(DefinedTag, contents)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BindRequest"/> class.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="version">The version.</param>
        /// <remarks>
        /// Version is defaulted to <c>3</c>.
        /// </remarks>
        public BindRequest(string username, string password, string domain = "", int version = 3)
            : base(DefinedTag, new Asn1Integer(version), new Asn1OctetString(!string.IsNullOrEmpty(domain) ? $@"{domain}\{username}" : username), new Asn1OctetString(Context(0, false), password))
        {
        }

        public override string ObjectTypeName
		{
            get { return LdapResources.BindRequestObjectTypeName; }
        }
    }
}
