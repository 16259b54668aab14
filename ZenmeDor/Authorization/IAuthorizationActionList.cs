namespace ZenmeDor
{
    using System.Collections.Generic;
    using System.Security.Principal;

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
}
