/*
 * Wraps another ISecurityClient so that each certificate and LDAP user call is timed as a
 * MiniProfiler step, while arguments, cancellation tokens and results pass through unchanged. The
 * constructor stores the inner client. Every method opens a step named after itself, awaits the
 * matching inner method inside that step and returns its result. The profiler is looked up on each
 * call, so the wrapper keeps no profiling state between calls; the wrapped client is the only
 * state it stores.
 */
using Elmerio.Product.IdentityBroker;

using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.ObjectModel;
using StackExchange.Profiling;

namespace Elmerio.Connect.Web.Client
{
    public class ProfiledSecurityClient : ISecurityClient
    {
        /// <summary>
        /// Inner client that does the real work. It is set once in the constructor and is never
        /// null after that, so the methods need no null checks of their own.
        /// </summary>
        private readonly ISecurityClient _DecoratedClient;

        /// <summary>
        /// Read anew on every access rather than cached, so each step attaches to whichever
        /// profiler is current for the calling context at the time of the call.
        /// </summary>
        private StackExchange.Profiling.MiniProfiler Profiler => StackExchange.Profiling.MiniProfiler.Current;

        public ProfiledSecurityClient(ISecurityClient decoratedClient)
        {
            // Rejecting null here makes a misconfigured wrapper fail when it is built instead of
            // on its first forwarded call.
            if (decoratedClient == null)
                throw new ArgumentNullException(nameof(decoratedClient));
            _DecoratedClient = decoratedClient;
        }

		public async Task<global::Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration> GetCertificateAsync()
		{
			// The await sits inside the using block, so the step stays open until the inner task
			// completes, and it is disposed even when that task throws. Returning the task without
			// awaiting it would close the step before the inner work finished.
			using (Profiler.Step("GetCertificateAsync"))
			{
				// ConfigureAwait(false) lets the continuation run without returning to the
				// captured synchronization context, and nothing after the await needs that
				// context.
				return await _DecoratedClient.GetCertificateAsync().ConfigureAwait(false);
			}
		}

		public async Task<global::Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration> GetCertificateAsync(CancellationToken cancellationToken)
		{
			// This overload shares its step name with the one that takes no token, so the two
			// appear under the same label in profiler output.
			using (Profiler.Step("GetCertificateAsync"))
			{
				// The token is handed straight to the inner client; this wrapper never checks it
				// itself.
				return await _DecoratedClient.GetCertificateAsync(cancellationToken).ConfigureAwait(false);
			}
		}

		public async Task UpdateCertificateAsync(global::Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration certificate) 
		{
			using (Profiler.Step("UpdateCertificateAsync"))
			{
				await _DecoratedClient.UpdateCertificateAsync(certificate).ConfigureAwait(false);
			}
		}

		public async Task UpdateCertificateAsync(global::Elmerio.Product.IdentityBroker.CertificateRemotingConfiguration certificate, CancellationToken cancellationToken) 
		{
			using (Profiler.Step("UpdateCertificateAsync"))
			{
				await _DecoratedClient.UpdateCertificateAsync(certificate, cancellationToken).ConfigureAwait(false);
			}
		}
		public async Task AddLDAPUserAsync(global::Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration ldapUser) 
		{
			using (Profiler.Step("AddLDAPUserAsync"))
			{
				await _DecoratedClient.AddLDAPUserAsync(ldapUser).ConfigureAwait(false);
			}
		}

		public async Task AddLDAPUserAsync(global::Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration ldapUser, CancellationToken cancellationToken) 
		{
			using (Profiler.Step("AddLDAPUserAsync"))
			{
				await _DecoratedClient.AddLDAPUserAsync(ldapUser, cancellationToken).ConfigureAwait(false);
			}
		}
		/// <summary>
		/// The username sequence is passed on without being enumerated here, so a deferred sequence
		/// is enumerated only by the inner client.
		/// </summary>
		public async Task DeleteLDAPUserAsync(IEnumerable<string> username) 
		{
			using (Profiler.Step("DeleteLDAPUserAsync"))
			{
				await _DecoratedClient.DeleteLDAPUserAsync(username).ConfigureAwait(false);
			}
		}

		public async Task DeleteLDAPUserAsync(IEnumerable<string> username, CancellationToken cancellationToken) 
		{
			using (Profiler.Step("DeleteLDAPUserAsync"))
			{
				await _DecoratedClient.DeleteLDAPUserAsync(username, cancellationToken).ConfigureAwait(false);
			}
		}
		public async Task UpdateLDAPUserAsync(global::Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration ldapUser) 
		{
			using (Profiler.Step("UpdateLDAPUserAsync"))
			{
				await _DecoratedClient.UpdateLDAPUserAsync(ldapUser).ConfigureAwait(false);
			}
		}

		public async Task UpdateLDAPUserAsync(global::Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration ldapUser, CancellationToken cancellationToken) 
		{
			using (Profiler.Step("UpdateLDAPUserAsync"))
			{
				await _DecoratedClient.UpdateLDAPUserAsync(ldapUser, cancellationToken).ConfigureAwait(false);
			}
		}
		/// <summary>
		/// Step names are fixed strings and no arguments are recorded, so user names and passwords
		/// do not appear in profiler output.
		/// </summary>
		public async Task ChangeLDAPPasswordAsync(IEnumerable<string> username, IEnumerable<string> newPassword, IEnumerable<string> oldPassword) 
		{
			using (Profiler.Step("ChangeLDAPPasswordAsync"))
			{
				await _DecoratedClient.ChangeLDAPPasswordAsync(username, newPassword, oldPassword).ConfigureAwait(false);
			}
		}

		public async Task ChangeLDAPPasswordAsync(IEnumerable<string> username, IEnumerable<string> newPassword, IEnumerable<string> oldPassword, CancellationToken cancellationToken) 
		{
			using (Profiler.Step("ChangeLDAPPasswordAsync"))
			{
				await _DecoratedClient.ChangeLDAPPasswordAsync(username, newPassword, oldPassword, cancellationToken).ConfigureAwait(false);
			}
		}
		public async Task SetLDAPPasswordAsync(IEnumerable<string> username, IEnumerable<string> password) 
		{
			using (Profiler.Step("SetLDAPPasswordAsync"))
			{
				await _DecoratedClient.SetLDAPPasswordAsync(username, password).ConfigureAwait(false);
			}
		}

		public async Task SetLDAPPasswordAsync(IEnumerable<string> username, IEnumerable<string> password, CancellationToken cancellationToken) 
		{
			using (Profiler.Step("SetLDAPPasswordAsync"))
			{
				await _DecoratedClient.SetLDAPPasswordAsync(username, password, cancellationToken).ConfigureAwait(false);
			}
		}
		public async Task<global::Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration> GetLDAPUserAsync(IEnumerable<string> username)
		{
			using (Profiler.Step("GetLDAPUserAsync"))
			{
				return await _DecoratedClient.GetLDAPUserAsync(username).ConfigureAwait(false);
			}
		}

		public async Task<global::Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration> GetLDAPUserAsync(IEnumerable<string> username, CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetLDAPUserAsync"))
			{
				return await _DecoratedClient.GetLDAPUserAsync(username, cancellationToken).ConfigureAwait(false);
			}
		}
		/// <summary>
		/// The collection from the inner client is returned as it is, without being wrapped in
		/// another collection.
		/// </summary>
		public async Task<ObservableCollection<global::Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration>> GetLDAPUsersAsync()
		{
			using (Profiler.Step("GetLDAPUsersAsync"))
			{
				return await _DecoratedClient.GetLDAPUsersAsync().ConfigureAwait(false);
			}
		}

		public async Task<ObservableCollection<global::Elmerio.Product.IdentityBroker.LDAPUserRemotingConfiguration>> GetLDAPUsersAsync(CancellationToken cancellationToken)
		{
			using (Profiler.Step("GetLDAPUsersAsync"))
			{
				return await _DecoratedClient.GetLDAPUsersAsync(cancellationToken).ConfigureAwait(false);
			}
		}
	}
}
