namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Xml.Linq;

	using ZenmeDor;

	/// <summary>
	/// An implementation of <see cref="IConfigurationChanged"/>.
	/// </summary>
	public class ConfigurationChanged
		: IConfigurationChanged
	{
		#region Fields

		/// <summary>
		/// A reference to <see cref="IElmerioEnginePlugInKey"/>.
		/// </summary>
		private readonly IElmerioEnginePlugInKey _Engine;

		/// <summary>
		/// A reference to <see cref="XDocument"/>.
		/// </summary>
		private readonly XDocument _UpdatedConfiguration;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ConfigurationChanged"/> class.
		/// </summary>
		/// <param name="engine">An <see cref="IElmerioEnginePlugInKey"/> to the engine.</param>
		/// <param name="updatedConfiguration">An <see cref="XDocument"/> of the updated configuration.</param>
		public ConfigurationChanged(IElmerioEnginePlugInKey engine, XDocument updatedConfiguration)
		{
			// Both arguments are required, so a message never reaches a listener with a null
			// engine key or a null configuration.
			if (engine == null)
			{
				throw new ArgumentNullException("engine");
			}
			if (updatedConfiguration == null)
			{
				throw new ArgumentNullException("updatedConfiguration");
			}

			// The fields are readonly and set only here, so one message carries the same engine
			// and document for its whole life.
			_Engine = engine;
			_UpdatedConfiguration = updatedConfiguration;
		}

		#endregion

		#region Properties

		#region IConfigurationChanged Members

		/// <summary>
		/// Gets an <see cref="IElmerioEnginePlugInKey"/> to the engine.
		/// </summary>
		public IElmerioEnginePlugInKey Engine
		{
			get
			{
				return _Engine;
			}
		}

		/// <summary>
		/// Gets an <see cref="XDocument"/> of the updated configuration.
		/// </summary>
		public XDocument UpdatedConfiguration
		{
			get
			{
				return _UpdatedConfiguration;
			}
		}

		#endregion

		#endregion
	}
}
