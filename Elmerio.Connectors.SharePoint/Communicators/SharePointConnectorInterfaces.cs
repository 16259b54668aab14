namespace Elmerio.Connectors
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// A Windows account: domain and user.
    /// </summary>
    public interface INetworkIdentity
    {
        /// <summary>Gets the domain, or null.</summary>
        string Domain { get; }

        /// <summary>Gets the user name.</summary>
        string User { get; }
    }

    /// <summary>
    /// The name of a SharePoint user profile: an authentication scheme (claims prefix) and an account.
    /// </summary>
    public interface IUserProfileName
    {
        /// <summary>Gets the authentication scheme, or null or empty for none.</summary>
        string AuthenticationSchema { get; }

        /// <summary>Gets the account.</summary>
        INetworkIdentity AccountName { get; }
    }

    /// <summary>
    /// A connector to a MOSS 2007 list.
    /// </summary>
    public interface IMossListConnector
    {
        /// <summary>The list's field definitions.</summary>
        IEnumerable<XElement> GetListFieldsElements();
    }
}
