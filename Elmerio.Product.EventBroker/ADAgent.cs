/*
 * Holds the server, credentials and authentication flags for an Active Directory connection and
 * checks them on demand. The constructor stores the values. TestConnection builds an LDAP path
 * from the server and reads the entry's schema, which makes DirectoryEntry bind, so a bad server
 * or bad credentials show up as an exception from that call. Dispose does nothing because each
 * test disposes its own DirectoryEntry.
 */
namespace Elmerio.Product.EventBroker
{
    #region Using Directives

    using System;
    using System.DirectoryServices;

    #endregion Using Directives

    public class ADAgent : IADAgent
    {
        #region Constructors

        /// <summary>
        /// Only null is rejected; empty strings pass, and any AuthenticationTypes combination is
        /// accepted.
        /// </summary>
        public ADAgent(string server, string username, string password, AuthenticationTypes authentication)
        {
            if (server == null)
            {
                throw new ArgumentNullException("server");
            }

            if (username == null)
            {
                throw new ArgumentNullException("username");
            }

            if (password == null)
            {
                throw new ArgumentNullException("password");
            }

            this.Server = server;
            this.Username = username;
            this.Password = password;
            this.Authentication = authentication;
        }

        #endregion Constructors

        #region Private Fields

        private const string LdapTemplate = "LDAP://{0}";

        #endregion Private Fields

        #region Public Properties

        public AuthenticationTypes Authentication { get; private set; }

        public string Password { get; private set; }

        public string Server { get; private set; }

        public string Username { get; private set; }

        #endregion Public Properties

        #region Public Methods

        public void TestConnection()
        {
            var ldap = String.Format(LdapTemplate, this.Server);
            using (var adConnection = new DirectoryEntry(ldap, this.Username, this.Password, this.Authentication))
            {
                // The value is never used; reading it only forces the bind.
                var schemaEntry = adConnection.SchemaEntry;
            }
        }

        #endregion Public Methods

        #region IDisposable Members

        public void Dispose()
        {
            // Method intentionally left empty.
        }

        
        #endregion
    }
}
