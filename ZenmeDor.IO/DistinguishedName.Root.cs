namespace ZenmeDor.IO
{
    using System.Linq;

    /// <summary>
    /// The members of a distinguished name that the LDAP gateway and connectors use: the Identity Broker root and
    /// the container (adapter) a name lies in.
    /// </summary>
    public partial class DistinguishedName
    {
        /// <summary>
        /// The root of the Identity Broker directory tree, "DC=IdentityBroker".
        /// </summary>
        public static readonly DistinguishedName RootDN = "DC=IdentityBroker";

        /// <summary>
        /// Gets the value of the component just below the root, which names the container the entry lies in, or
        /// null for the root itself.
        /// </summary>
        /// <returns>The container name, or null.</returns>
        public string GetContainerName()
        {
            var subRoot = this.GetSubRoot();

            return subRoot is IDistinguishedNameMultiPartComponent multiPart
                ? multiPart.DistinguishedNameComponents.First().AttributeValue
                : (subRoot as IDistinguishedNameComponent)?.AttributeValue;
        }

        /// <summary>
        /// Gets whether this name lies at or below another; a shorter name is never below a longer one.
        /// </summary>
        /// <param name="parentDistinguishedName">The possible ancestor.</param>
        /// <returns><c>true</c> when the ancestor's components end this name's components.</returns>
        public bool IsDecendentOf(IDistinguishedName parentDistinguishedName)
        {
            return this.SafeIsDescendent(parentDistinguishedName);
        }
    }
}
