namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;
	using System.Xml.Linq;

    /// <summary>
    /// The configuration changed.
    /// </summary>
    public interface IConfigurationChanged : INotificationMessage
	{
		 #region Public Properties

        /// <summary>
        /// Gets the engine.
        /// </summary>
        /// <value> The engine. </value>
        IElmerioEnginePlugInKey Engine { get; }

        /// <summary>
        /// Gets the updated configuration.
        /// </summary>
        XDocument UpdatedConfiguration { get; }

        #endregion
	}
}
