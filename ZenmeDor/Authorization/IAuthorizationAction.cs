namespace ZenmeDor
{
    using System.Security.Principal;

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
}
