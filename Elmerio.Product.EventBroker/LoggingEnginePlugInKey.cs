namespace Elmerio.Product.EventBroker
{
    using ZenmeDor;
    using IElmerioEnginePlugInKey = ZenmeDor.IElmerioEnginePlugInKey;

    /// <summary>
    /// Unique identifier of the Logging Engine.
    /// </summary>
    public class LoggingEnginePlugInKey : ElmerioEnginePlugInKeyBase<LoggingEnginePlugInKey>
    {
        #region Public Properties
        /// <summary>
        /// Gets a value indicating the unique name of the <see cref="IElmerioEnginePlugInKey"/>.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public override string Name
        {
            // This name identifies the logging plug-in; changing it changes the key that lookups
            // use.
            get { return "Logging"; }
        }
        #endregion
    }
}
