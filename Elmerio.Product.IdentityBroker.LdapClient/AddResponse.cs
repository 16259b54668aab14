namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Represents an LDAP add response message.
	/// </summary>
	public class AddResponse : LdapResult
	{
		/// <summary>
		/// The defined BER type tag for an AddResponse message.
		/// </summary>
		public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(9, true);

		/// <summary>
		/// Constructs a new instance of an add response message from primitive contents.
		/// </summary>
		/// <param name="contents">The primitive contents of the message.</param>
		public AddResponse(byte[] contents)
			: base(DefinedTag, contents)
		{
		}

		/// <summary>
		/// The name of the object type for this class, as represented in a trace message.
		/// </summary>
		public override string ObjectTypeName
		{
			// The result code and message parsing come from LdapResult; this class adds only the
			// application tag and the trace name.
			get { return LdapResources.AddResponseObjectTypeName; }
		}
	}
}
