namespace Elmerio.Connectors
{
	using System;

	/// <summary>
	/// Implementation of network identity.
	/// </summary>
	public class NetworkIdentity : INetworkIdentity
	{
		/// <summary>
		/// Legacy separator between domain and user fields.
		/// </summary>
		private const char DomainSeparatorCharacter = '\\';

		/// <summary>
		/// Template used for creating a text network identity representation.
		/// </summary>
		private const string NetworkIdentityStringTemplate = "{0}\\{1}";

		/// <summary>
		/// Backing store for <see cref="Domain"/>.
		/// </summary>
		private readonly string _Domain;

		/// <summary>
		/// Backing store for <see cref="User"/>.
		/// </summary>
		private readonly string _User;

		/// <summary>
		/// Initializes a new instance of the <see cref="NetworkIdentity"/> class.
		/// </summary>
		/// <param name="domain">Physical or virtual domain in which the user identity exists.</param>
		/// <param name="user">Unique user name within the domain.</param>
		/// <exception cref="ArgumentNullException"><paramref name="user" /> is null.</exception>
		public NetworkIdentity(string domain, string user)
		{
			// Domain may be null but user may not, since ToString can return the user alone.
			if (user == null)
			{
				throw new ArgumentNullException("user");
			}

			_Domain = domain;
			_User = user;
		}

		/// <summary>
		/// Gets physical or virtual domain in which the user identity exists.
		/// </summary>
		/// <value>Network domain, or null if not applicable.</value>
		public string Domain
		{
			get
			{
				return _Domain;
			}
		}

		/// <summary>
		/// Gets unique user name within the domain.
		/// </summary>
		/// <value>Unique user object identifier. Not null.</value>
		public string User
		{
			get
			{
				return _User;
			}
		}

		/// <summary>
		/// Create a <see cref="INetworkIdentity" /> instance from the text representation of a domain account name.
		/// </summary>
		/// <param name="accountName">Textual domain account name.</param>
		/// <returns>Constructed identity.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="accountName" /> is null.</exception>
		public static INetworkIdentity CreateFromAccountName(string accountName)
		{
			if (accountName == null)
			{
				throw new ArgumentNullException("accountName");
			}

			string domain = null;
			var user = accountName;

			// Splitting into at most two parts means only the first backslash separates domain
			// from user; "A\\B\\C" gives domain "A" and user "B\\C".
			var segments = accountName.Split(new[] { DomainSeparatorCharacter }, 2);
			// With no backslash the whole name becomes the user and the domain stays null. A
			// leading backslash gives an empty domain.
			if (segments.Length > 1)
			{
				domain = segments[0];
				user = segments[1];
			}

			return new NetworkIdentity(domain, user);
		}

		/// <summary>
		/// Return a string representation of this network identity.
		/// </summary>
		/// <returns>String representation of this network identity.</returns>
		public override string ToString()
		{
			string identity;
			// An empty or null domain prints just the user, so "\\jdoe" round-trips to "jdoe"
			// without its separator.
			if (!string.IsNullOrEmpty(_Domain))
			{
				identity = string.Format(NetworkIdentityStringTemplate, _Domain, _User);
			}
			else
			{
				identity = _User;
			}

			return identity;
		}
	}
}
