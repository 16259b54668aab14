// Stand-in for System.DirectoryServices.AuthenticationTypes (Active Directory stand-in, see StandInDirectory.cs):
// the bind flags of ADSI, with their documented values; the web's agent form lists every one of them.
namespace System.DirectoryServices
{
    /// <summary>
    /// How a <see cref="DirectoryEntry"/> binds. The stand-in honours <see cref="Anonymous"/> (no credentials are
    /// checked); the others concern the transport and are accepted as they are.
    /// </summary>
    [Flags]
    public enum AuthenticationTypes
    {
        /// <summary>A simple bind.</summary>
        None = 0,

        /// <summary>A secure (Kerberos or NTLM) bind.</summary>
        Secure = 1,

        /// <summary>Encrypted with SSL.</summary>
        Encryption = 2,

        /// <summary>Encrypted with SSL (the same as <see cref="Encryption"/>).</summary>
        SecureSocketsLayer = 2,

        /// <summary>A read-only server is enough.</summary>
        ReadonlyServer = 4,

        /// <summary>No credentials.</summary>
        Anonymous = 16,

        /// <summary>No object class is read at bind.</summary>
        FastBind = 32,

        /// <summary>Signed messages.</summary>
        Signing = 64,

        /// <summary>Sealed (encrypted) messages.</summary>
        Sealing = 128,

        /// <summary>The credentials may be delegated.</summary>
        Delegation = 256,

        /// <summary>The path names a server.</summary>
        ServerBind = 512
    }
}
