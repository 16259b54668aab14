namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Threading;
	using System.Xml.Linq;

	using ZenmeDor;

	/// <summary>
	/// Defines a base type to derive from.
	/// </summary>
	public abstract class ConfigurationChangedExecutorBase : IConfigurationChangedExecutor
	{
		#region Fields

		/// <summary>
		/// A reference to <see cref="INotificationMessageService"/>.
		/// </summary>
		private readonly INotificationMessageService _MessageService;

		/// <summary>
		/// A reference to <see cref="IElmerioEnginePlugInKey"/>.
		/// </summary>
		private readonly IElmerioEnginePlugInKey _Engine;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationChangedExecutorBase"/> class.
		/// </summary>
		/// <param name="messageService">A reference to an <see cref="INotificationMessageService"/>, which
		/// will relay the <see cref="IConfigurationChanged"/> messge.</param>
		/// <param name="engine">A reference to an <see cref="IElmerioEnginePlugInKey"/> to the engine.</param>

		protected ConfigurationChangedExecutorBase(INotificationMessageService messageService, IElmerioEnginePlugInKey engine)
		{
			// Both dependencies are checked up front, so the worker thread never finds a null
			// service or engine.
			if (messageService == null)
			{
				throw new ArgumentNullException("messageService");
			}
			if (engine == null)
			{
				throw new ArgumentNullException("engine");
			}

			_MessageService = messageService;
			_Engine = engine;
		}

		#endregion

		#region Methods

		#region IConfigurationChangedExecutor Members

		/// <summary>
		/// Sends an <see cref="IConfigurationChanged"/> message.
		/// </summary>
		/// <param name="updatedConfiguration">An <see cref="XDocument"/> of the updated configuration.</param>
		public void Send(XDocument updatedConfiguration)
		{
			// The message is built on the calling thread, so a null configuration throws to the
			// caller here rather than on the worker thread.
			ConfigurationChanged configurationChangeMessage = new ConfigurationChanged(_Engine, updatedConfiguration);

			// A new thread is started for each call, so Send returns at once and does not wait for
			// listeners. Two quick sends may reach listeners in either order, and an exception
			// thrown by a listener is never seen by the caller.
			Thread workerThread = new Thread(new ThreadStart(() => SendMessage(configurationChangeMessage)));
			workerThread.Start();
		}

		#endregion

		/// <summary>
		/// Sends the message.
		/// </summary>
		/// <param name="configurationChanged">The message.</param>
		private void SendMessage(IConfigurationChanged configurationChanged)
		{
			_MessageService.NotifyRegisteredSinksOfMessage(configurationChanged);
		}

		#endregion
	}
}
