// Stand-in for System.DirectoryServices.Protocols.DirectoryResponse: what an LdapConnection answers a request with.
namespace System.DirectoryServices.Protocols
{
    /// <summary>
    /// The server's answer to a <see cref="DirectoryRequest"/>.
    /// </summary>
    public abstract class DirectoryResponse
    {
    }
}
