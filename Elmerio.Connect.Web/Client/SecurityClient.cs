/*
 * Wraps the Security operations of the Identity Broker API, covering one certificate
 * configuration, LDAP users and their passwords. Each operation has a token-less overload that
 * forwards CancellationToken.None to its twin. The twin puts the named arguments in a dictionary
 * and returns the unawaited task from the inherited InvokeAsync. It uses the generic form for
 * reads of a certificate, one user or all users, and the non-generic form for updates. Usernames
 * and passwords are typed as string sequences and passed through without enumeration or change.
 */
namespace Elmerio.Connect.Web.Client
{
    using Elmerio.Product.IdentityBroker;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// HTTP/JSON client of the Identity Broker API "Security" operations: each operation is a POST to
    /// <c>{apiAddress}/api/Security/{operation}</c> whose body holds the named arguments.
    /// </summary>
    public partial class SecurityClient : ApiClientBase, ISecurityClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SecurityClient"/> class.
        /// </summary>
        /// <param name="baseUrl">The base address of the Identity Broker API.</param>
        public SecurityClient(string baseUrl)
            : base(baseUrl, "Security")
        {
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration> GetCertificateAsync()
        {
            // Passes CancellationToken.None, so this certificate read cannot be cancelled by the
            // caller.
            return GetCertificateAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration> GetCertificateAsync(CancellationToken cancellationToken)
        {
            // The certificate read takes no arguments, so an empty dictionary is sent.
            return InvokeAsync<Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration>("GetCertificate", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateCertificateAsync(Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration certificate)
        {
            return UpdateCertificateAsync(certificate, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateCertificateAsync(Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration certificate, CancellationToken cancellationToken)
        {
            // The whole CertificateRemotingConfiguration goes under "certificate"; it is the same
            // type GetCertificate returns.
            return InvokeAsync("UpdateCertificate", new System.Collections.Generic.Dictionary<string, object> { { "certificate", certificate } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddLDAPUserAsync(Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration ldapUser)
        {
            return AddLDAPUserAsync(ldapUser, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task AddLDAPUserAsync(Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration ldapUser, CancellationToken cancellationToken)
        {
            // Adds a user from a full LDAPUserRemotingConfiguration under "ldapUser", the key
            // UpdateLDAPUser also uses.
            return InvokeAsync("AddLDAPUser", new System.Collections.Generic.Dictionary<string, object> { { "ldapUser", ldapUser } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLDAPUserAsync(System.Collections.Generic.IEnumerable<string> username)
        {
            // Forwards the username sequence unchanged, with CancellationToken.None.
            return DeleteLDAPUserAsync(username, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task DeleteLDAPUserAsync(System.Collections.Generic.IEnumerable<string> username, CancellationToken cancellationToken)
        {
            // Deletes by username alone. The sequence is placed in the dictionary as given, and an
            // empty or null sequence is not rejected here.
            return InvokeAsync("DeleteLDAPUser", new System.Collections.Generic.Dictionary<string, object> { { "username", username } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLDAPUserAsync(Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration ldapUser)
        {
            return UpdateLDAPUserAsync(ldapUser, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task UpdateLDAPUserAsync(Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration ldapUser, CancellationToken cancellationToken)
        {
            // The update sends the whole user object, as AddLDAPUser does; only the operation name
            // differs between the two.
            return InvokeAsync("UpdateLDAPUser", new System.Collections.Generic.Dictionary<string, object> { { "ldapUser", ldapUser } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ChangeLDAPPasswordAsync(System.Collections.Generic.IEnumerable<string> username, System.Collections.Generic.IEnumerable<string> newPassword, System.Collections.Generic.IEnumerable<string> oldPassword)
        {
            // Forwards the three sequences in the order username, newPassword, oldPassword.
            // Callers must keep that order, since all three share one type and a swap would still
            // compile.
            return ChangeLDAPPasswordAsync(username, newPassword, oldPassword, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task ChangeLDAPPasswordAsync(System.Collections.Generic.IEnumerable<string> username, System.Collections.Generic.IEnumerable<string> newPassword, System.Collections.Generic.IEnumerable<string> oldPassword, CancellationToken cancellationToken)
        {
            // Unlike SetLDAPPassword, this also sends the old password under "oldPassword". The
            // dictionary keys, not positions, name each value in the request.
            return InvokeAsync("ChangeLDAPPassword", new System.Collections.Generic.Dictionary<string, object> { { "username", username }, { "newPassword", newPassword }, { "oldPassword", oldPassword } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetLDAPPasswordAsync(System.Collections.Generic.IEnumerable<string> username, System.Collections.Generic.IEnumerable<string> password)
        {
            // Forwards with CancellationToken.None; the two sequences keep the order username,
            // password.
            return SetLDAPPasswordAsync(username, password, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task SetLDAPPasswordAsync(System.Collections.Generic.IEnumerable<string> username, System.Collections.Generic.IEnumerable<string> password, CancellationToken cancellationToken)
        {
            // Sends only a username and new password, the latter under "password", with no old
            // password, which separates it from ChangeLDAPPassword.
            return InvokeAsync("SetLDAPPassword", new System.Collections.Generic.Dictionary<string, object> { { "username", username }, { "password", password } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration> GetLDAPUserAsync(System.Collections.Generic.IEnumerable<string> username)
        {
            return GetLDAPUserAsync(username, System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration> GetLDAPUserAsync(System.Collections.Generic.IEnumerable<string> username, CancellationToken cancellationToken)
        {
            // Looks up one user by the username sequence and expects a single
            // LDAPUserRemotingConfiguration in return.
            return InvokeAsync<Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration>("GetLDAPUser", new System.Collections.Generic.Dictionary<string, object> { { "username", username } }, cancellationToken);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration>> GetLDAPUsersAsync()
        {
            return GetLDAPUsersAsync(System.Threading.CancellationToken.None);
        }

        /// <inheritdoc/>
        public System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration>> GetLDAPUsersAsync(CancellationToken cancellationToken)
        {
            // Lists all users with an empty argument dictionary; the result is an
            // ObservableCollection of the same configuration type that GetLDAPUser returns.
            return InvokeAsync<ObservableCollection<Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration>>("GetLDAPUsers", new System.Collections.Generic.Dictionary<string, object>(), cancellationToken);
        }
    }
}
