using System.Collections.Generic;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Represents an LDAP add request message.
	/// </summary>
	public class AddRequest : AbstractSequenceRequest
	{
		/// <summary>
		/// The defined BER type tag of an AddRequest message.
		/// </summary>
		public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(8, true);

		/// <summary>
		/// Constructs a new instance of an add request object from primitive contents.
		/// </summary>
		/// <param name="contents">The primitive contents of the message.</param>
		public AddRequest(byte[] contents)
			: base(DefinedTag, contents)
		{
		}

		/// <summary>
		/// Constructs a new instance of an add request message.
		/// </summary>
		/// <param name="dn">The DN of the object to be added.</param>
		/// <param name="attributes">The attribute type/value pairs to perform the add with.</param>
		public AddRequest(string dn, IEnumerable<LdapAttribute> attributes)
			: base(DefinedTag, (Asn1OctetString)dn, new Asn1SequenceOf<LdapAttribute>(attributes))
		{
		}

		/// <summary>
		/// Constructs a new instance of an add request message.
		/// </summary>
		/// <param name="dn">The DN of the object to be added.</param>
		/// <param name="attributes">The attribute type/value pairs to perform the add with.</param>
		public AddRequest(string dn, params LdapAttribute[] attributes)
			: this(dn, attributes.AsEnumerable())
		{
		}

		/// <summary>
		/// The name of the object type for this class, as represented in a trace message.
		/// </summary>
		public override string ObjectTypeName
		{
			// The DN is encoded as the first element so that AbstractSequenceRequest can read it
			// back at index 0; the attribute list follows as the second element.
			get { return LdapResources.AddRequestObjectTypeName; }
		}
	}
}
