using System;

namespace Elmerio.Product.IdentityBroker
{
	/// <summary>
	/// Represents an exception thrown when an LDAP service responds with a non-zero result code, but no specific exception response type.
	/// </summary>
	public class LdapServerException : Exception
	{
		/// <summary>
		/// Constructs a new instance of an LdapServerException with a specified message.
		/// </summary>
		/// <param name="message">The message describing the exception.</param>
		public LdapServerException(string message)
			: base(message)
		{
		}
	}
}
