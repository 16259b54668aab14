namespace ZenmeDor
{
    using System.Collections.Generic;
    using System.Security.Principal;
    using System.Xml.Linq;

    /// <summary>
    /// This interface is one authorization rule: whom it matches and what it decides.
    /// </summary>
    public interface IAuthorizationAction
    {
        /// <summary>
        /// This property returns what the rule decides for a principal it matches.
        /// </summary>
        AuthorizeActionType AuthorizeAction
        {
            get;
        }

        /// <summary>
        /// This method returns whether the rule applies to a principal.
        /// </summary>
        /// <param name="principal">The principal.</param>
        /// <returns>True when the rule applies.</returns>
        bool PrincipalMatches(IPrincipal principal);
    }

    /// <summary>
    /// This interface is an ordered list of authorization rules.
    /// </summary>
    public interface IAuthorizationActionList : IList<IAuthorizationAction>
    {
        /// <summary>
        /// This method returns the decision of the first rule that matches a principal and decides.
        /// </summary>
        /// <param name="principal">The principal.</param>
        /// <returns>The decision, or <see cref="AuthorizeActionType.Unknown"/>.</returns>
        AuthorizeActionType AuthorizePrincipal(IPrincipal principal);
    }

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

    /// <summary>
    /// This interface is a role, with its positions in the role hierarchy and its rules.
    /// </summary>
    public interface IElmerioSecurityRole
    {
        /// <summary>
        /// This property returns the name of the role.
        /// </summary>
        string RoleName
        {
            get;
        }

        /// <summary>
        /// This property returns the nodes of the hierarchy where the role stands.
        /// </summary>
        IEnumerable<IGeneralTreeNode<string, IElmerioSecurityRole>> RolePositions
        {
            get;
        }

        /// <summary>
        /// This property gets or sets the rules of the role.
        /// </summary>
        IAuthorizationActionList ActionList
        {
            get;
            set;
        }

        /// <summary>
        /// This method records a node of the hierarchy where the role stands.
        /// </summary>
        /// <param name="position">The node.</param>
        void AddPosition(IGeneralTreeNode<string, IElmerioSecurityRole> position);
    }
}
