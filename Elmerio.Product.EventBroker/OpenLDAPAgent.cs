/*
 * Holds an LDAP server name, credentials, authentication type and optional client certificate, and
 * checks them by binding once. TestConnection opens a version 3 connection, turns on SSL only when
 * a certificate is given, and binds; a failed bind throws, and the connection is disposed either
 * way.
 */
using System;
using System.DirectoryServices.Protocols;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Class to deal with stereotyped interaction with OpenLDAP.
	/// </summary>
	public class  OpenLDAPAgent : IOpenLDAPAgent
	{
		private const string LdapTemplate = "LDAP://{0}";

		public OpenLDAPAgent(string server,
			string userName,
			string password,
			AuthType authType,
			X509Certificate certificate)
		{
			if (server == null)
			{
				throw new ArgumentNullException("server");
			}
			// User name and password may be null only for anonymous authentication.
			if ((userName == null) && (authType != AuthType.Anonymous))
			{
				throw new ArgumentNullException("userName");
			}
			if ((password == null) && (authType != AuthType.Anonymous))
			{
				throw new ArgumentNullException("password");
			}

			Server = server;
			UserName = userName;
			Password = password;
			AuthType = authType;
			Certificate = certificate;
		}

		#region ILdapAgent Members

		public string Server { get; set; }

		public string UserName { get; set; }

		public string Password { get; set; }

		public AuthType AuthType { get; set; }

		public X509Certificate Certificate { get; set; }

		#endregion

		#region IRefreshable Members

		public void TestConnection()
		{
			using (var connection = new LdapConnection(new LdapDirectoryIdentifier(Server),
				new NetworkCredential(UserName, Password),
				AuthType))
			{
				connection.SessionOptions.ProtocolVersion = 3;
				connection.SessionOptions.TcpKeepAlive = true;

				// A supplied certificate both adds client-certificate authentication and switches
				// the connection to SSL.
				if (Certificate != null)
				{
					connection.ClientCertificates.Add(Certificate);
					connection.SessionOptions.SecureSocketLayer = true;
				}

				// Bind performs the actual network round trip and authentication check.
				connection.Bind();
			}
		}

		#endregion

		#region IDisposable Members

		public void Dispose()
		{

		}

		#endregion
	}
}
