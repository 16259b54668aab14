namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Represents an LDAP modify response message.
	/// </summary>
	public class ModifyResponse : LdapResult
	{
		/// <summary>
		/// The defined BER type tag for a ModifyResponse message.
		/// </summary>
		public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(7, true);

		/// <summary>
		/// Constructs a new instance of a modify response message from primitive contents.
		/// </summary>
		/// <param name="contents">The primitive contents of the message.</param>
		public ModifyResponse(byte[] contents)
			: base(DefinedTag, contents)
		{
		}

		/// <summary>
		/// The name of the object type for this class, as represented in a trace message.
		/// </summary>
		public override string ObjectTypeName
		{
			get { return LdapResources.ModifyResponseObjectTypeName; }
		}
	}
}
