/*
 * Times each connector group call by forwarding it unchanged to another IConnectorGroupClient
 * inside a MiniProfiler step named after the method. Each method opens the step, awaits the
 * wrapped client's matching overload, and disposes the step once the await finishes, so the step
 * covers the full asynchronous call. The only instance state is the wrapped client; the profiler
 * is looked up on every call.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;
using StackExchange.Profiling;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web.Client
{
	/// <summary>
	/// Provides a connector group client that wraps a different client in a MiniProfiler Step.
	/// </summary>
	public class ProfiledConnectorGroupClient
		: IConnectorGroupClient
	{
		readonly IConnectorGroupClient _DecoratedClient;

		/// <summary>
		/// This is read on each call rather than stored, so a step attaches to whichever profiler
		/// is current for the calling request at that moment.
		/// </summary>
		MiniProfiler Profiler { get { return MiniProfiler.Current; } }

		/// <summary>
		/// Constructs the client in a decorator pattern.
		/// </summary>
		public ProfiledConnectorGroupClient ( IConnectorGroupClient decoratedClient )
		{
			// Rejecting null here makes a wiring mistake fail at construction instead of as a
			// NullReferenceException on the first forwarded call.
			if ( decoratedClient == null )
				throw new ArgumentNullException ( "decoratedClient" );

			_DecoratedClient = decoratedClient;
		}

		public async Task<ObservableCollection<ConnectorGroup>> GetConnectorGroupsAsync ()
		{
			// The using block disposes the step after the await completes or throws, so failed
			// calls are timed too. ConfigureAwait(false) lets that disposal run without returning
			// to the caller's synchronization context.
			using ( Profiler.Step ( "GetConnectorGroupsAsync" ) )
				return
					await _DecoratedClient.GetConnectorGroupsAsync ().ConfigureAwait ( false );
		}

		/// <summary>
		/// This uses the same step name as the token-less overload, so both overloads appear
		/// identically in profiler output.
		/// </summary>
		public async Task<ObservableCollection<ConnectorGroup>> GetConnectorGroupsAsync ( CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "GetConnectorGroupsAsync" ) )
				return
					await _DecoratedClient.GetConnectorGroupsAsync ( cancellationToken ).ConfigureAwait ( false );
		}

		public async Task<ConnectorGroup> GetConnectorGroupAsync ( Guid id )
		{
			using ( Profiler.Step ( "GetConnectorGroupAsync" ) )
				return
					await _DecoratedClient.GetConnectorGroupAsync ( id ).ConfigureAwait ( false );
		}

		public async Task<ConnectorGroup> GetConnectorGroupAsync ( Guid id, CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "GetConnectorGroupAsync" ) )
				return
					await _DecoratedClient.GetConnectorGroupAsync (id, cancellationToken ).ConfigureAwait ( false );
		}

		public async Task AddConnectorGroupAsync ( ConnectorGroup connectorGroup )
		{
			using ( Profiler.Step ( "AddConnectorGroupAsync" ) )
				await _DecoratedClient.AddConnectorGroupAsync ( connectorGroup ).ConfigureAwait ( false );
		}

		public async Task AddConnectorGroupAsync ( ConnectorGroup connectorGroup, CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "AddConnectorGroupAsync" ) )
				await _DecoratedClient.AddConnectorGroupAsync( connectorGroup, cancellationToken ).ConfigureAwait ( false );
		}

		public async Task RemoveConnectorGroupAsync ( Guid id )
		{
			using ( Profiler.Step ( "RemoveConnectorGroupAsync" ) )
				await _DecoratedClient.RemoveConnectorGroupAsync( id ).ConfigureAwait ( false );
		}

		public async Task RemoveConnectorGroupAsync ( Guid id, CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "RemoveConnectorGroupAsync" ) )
				await _DecoratedClient.RemoveConnectorGroupAsync ( id, cancellationToken ).ConfigureAwait ( false );
		}

		/// <summary>
		/// As with the other writes, awaiting the inner call keeps the step open until the update
		/// has finished. The cancellation token in the next overload is passed through untouched.
		/// </summary>
		public async Task UpdateConnectorGroupAsync ( ConnectorGroup connectorGroup )
		{
			using ( Profiler.Step ( "UpdateConnectorGroupAsync" ) )
				await _DecoratedClient.UpdateConnectorGroupAsync ( connectorGroup ).ConfigureAwait ( false );
		}

		public async Task UpdateConnectorGroupAsync ( ConnectorGroup connectorGroup, CancellationToken cancellationToken )
		{
			using ( Profiler.Step ( "UpdateConnectorGroupAsync" ) )
				await _DecoratedClient.UpdateConnectorGroupAsync ( connectorGroup, cancellationToken ).ConfigureAwait ( false );
		}
	}
}
