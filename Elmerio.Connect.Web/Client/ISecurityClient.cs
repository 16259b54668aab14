namespace Elmerio.Connect.Web.Client
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Threading.Tasks;
    using System.Threading;
    using Elmerio.Product.IdentityBroker;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;


    #endregion

    [System.CodeDom.Compiler.GeneratedCodeAttribute("NSwag", "9.12.6284.27589")]
    public interface ISecurityClient
    {
        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration> GetCertificateAsync();

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration> GetCertificateAsync(CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateCertificateAsync(Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration certificate);

        System.Threading.Tasks.Task UpdateCertificateAsync(Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration certificate, CancellationToken cancellationToken);

        System.Threading.Tasks.Task AddLDAPUserAsync(Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration ldapUser);

        System.Threading.Tasks.Task AddLDAPUserAsync(Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration ldapUser, CancellationToken cancellationToken);

        System.Threading.Tasks.Task DeleteLDAPUserAsync(System.Collections.Generic.IEnumerable<string> username);

        System.Threading.Tasks.Task DeleteLDAPUserAsync(System.Collections.Generic.IEnumerable<string> username, CancellationToken cancellationToken);

        System.Threading.Tasks.Task UpdateLDAPUserAsync(Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration ldapUser);

        System.Threading.Tasks.Task UpdateLDAPUserAsync(Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration ldapUser, CancellationToken cancellationToken);

        System.Threading.Tasks.Task ChangeLDAPPasswordAsync(System.Collections.Generic.IEnumerable<string> username, System.Collections.Generic.IEnumerable<string> newPassword, System.Collections.Generic.IEnumerable<string> oldPassword);

        System.Threading.Tasks.Task ChangeLDAPPasswordAsync(System.Collections.Generic.IEnumerable<string> username, System.Collections.Generic.IEnumerable<string> newPassword, System.Collections.Generic.IEnumerable<string> oldPassword, CancellationToken cancellationToken);

        System.Threading.Tasks.Task SetLDAPPasswordAsync(System.Collections.Generic.IEnumerable<string> username, System.Collections.Generic.IEnumerable<string> password);

        System.Threading.Tasks.Task SetLDAPPasswordAsync(System.Collections.Generic.IEnumerable<string> username, System.Collections.Generic.IEnumerable<string> password, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration> GetLDAPUserAsync(System.Collections.Generic.IEnumerable<string> username);

        System.Threading.Tasks.Task<Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration> GetLDAPUserAsync(System.Collections.Generic.IEnumerable<string> username, CancellationToken cancellationToken);

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration>> GetLDAPUsersAsync();

        System.Threading.Tasks.Task<ObservableCollection<Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration>> GetLDAPUsersAsync(CancellationToken cancellationToken);
    }
}
