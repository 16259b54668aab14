// Stand-in for System.DirectoryServices.Protocols.AuthType: the ways an LdapConnection authenticates.
namespace System.DirectoryServices.Protocols
{
    /// <summary>
    /// How a connection binds. The stand-in's connection binds <see cref="Anonymous"/> and <see cref="Basic"/> (LDAP simple bind);
    /// the others are kept so that configurations naming them still read.
    /// </summary>
    public enum AuthType
    {
        /// <summary>An anonymous bind.</summary>
        Anonymous = 0,

        /// <summary>A simple bind with the credential's user name as the DN and its password.</summary>
        Basic = 1,

        /// <summary>Negotiate (Kerberos or NTLM).</summary>
        Negotiate = 2,

        /// <summary>NTLM.</summary>
        Ntlm = 3,

        /// <summary>Digest.</summary>
        Digest = 4,

        /// <summary>Sicily.</summary>
        Sicily = 5,

        /// <summary>Distributed Password Authentication.</summary>
        Dpa = 6,

        /// <summary>Microsoft Network authentication.</summary>
        Msn = 7,

        /// <summary>SASL EXTERNAL.</summary>
        External = 8,

        /// <summary>Kerberos.</summary>
        Kerberos = 9,
    }
}
