namespace ZenmeDor
{
    using System.Collections.Generic;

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
