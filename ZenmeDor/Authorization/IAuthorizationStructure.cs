namespace ZenmeDor
{
    using System.Security.Principal;
    using System.Xml.Linq;

    /// <summary>
    /// This interface is a hierarchy of roles with the authorization rules of each role.
    /// </summary>
    public interface IAuthorizationStructure
    {
        /// <summary>
        /// This method loads the hierarchy of roles.
        /// </summary>
        /// <param name="authorizationStructureElement">The roles element.</param>
        void LoadStructureFromXml(XElement authorizationStructureElement);

        /// <summary>
        /// This method loads the rules of the roles.
        /// </summary>
        /// <param name="authorizationElement">The role authorizations element.</param>
        void LoadAuthorizationFromXml(XElement authorizationElement);

        /// <summary>
        /// This method returns whether a principal is allowed a role.
        /// </summary>
        /// <param name="principal">The principal.</param>
        /// <param name="role">The name of the role.</param>
        /// <returns>True when allowed.</returns>
        bool PrincipalInRole(IPrincipal principal, string role);

        /// <summary>
        /// This method returns whether a role is defined.
        /// </summary>
        /// <param name="role">The name of the role.</param>
        /// <returns>True when defined.</returns>
        bool RoleDefined(string role);
    }
}
