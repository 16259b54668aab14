/*
 * Turns the SQL Server changes form back into a stored check operation, the reverse of
 * SQLServerChangesPluginConfigurationViewFactory. Transform writes the query and timeout to XML
 * and wraps it in a CheckOperationConfigurationInformation with the list, operation and plug-in
 * name. It then copies the retry settings and records the agent under "Agent".
 */
namespace Elmerio.EventBroker.Web
{
    using ZenmeDor;
    using Product.EventBroker;

    /// <summary>
    /// Adapter to convert a SQLServerChangesPluginConfigurationView object to a CheckOperationConfigurationInformation.
    /// </summary>
    public class SQLServerChangesPlugInConfigurationViewAdapter
        : SQLServerAttributeBase,
          IValueAdapter<ICheckOperationConfigurationInformation, SQLServerChangesPlugInConfigurationViewInformation>
    {
        /// <summary>
        /// SQLServerConfigurationToXmlAdapter.
        /// </summary>
        readonly
            SQLServerConfigurationToXmlAdapter
            _SQLServerConfigurationToXmlAdapter;

        /// <summary>
        /// Initializes a new instance of the SQLServerChangesPlugInConfigurationViewAdapter class.
        /// </summary>
        public SQLServerChangesPlugInConfigurationViewAdapter()
        {
            // The XML adapter is created once here and reused across Transform calls.
            _SQLServerConfigurationToXmlAdapter =
                new SQLServerConfigurationToXmlAdapter();
        }

        /// <summary>
        /// Transform an instance of a SQLServerPluginConfigurationView object to a CheckOperationConfigurationInformation.
        /// </summary>
        /// <param name="sourceValue">SQLServerChangesPluginConfigurationView.</param>
        /// <returns>CheckOperationConfigurationInformation.</returns>
        public ICheckOperationConfigurationInformation Transform(
            SQLServerChangesPlugInConfigurationViewInformation sourceValue)
        {
            // The view marks SQLTimeout with ValidPositiveInteger, and the timeout is passed on
            // here without any further check.
            var SQLServerChangesConfiguration = new SQLServerConfiguration
                {
                    SQLQuery = sourceValue.SQLQuery,
                    SQLTimeout = sourceValue.SQLTimeout,
                };

            var xmlElement = _SQLServerConfigurationToXmlAdapter.Transform(
                SQLServerChangesConfiguration);

            // A null PlugInName falls back to the SQLServerChanges key in
            // KnownPlugInOperationViewNamesDictionary.
            var checkOperationConfigurationInformation = new CheckOperationConfigurationInformation(
                sourceValue.OperationListId,
                sourceValue.OperationId,
                sourceValue.PlugInName ?? "Elmerio.EventBroker.PlugIn.SQLServerChanges",
                xmlElement);

            // Only Retries and RetryWait are copied for check operations.
            checkOperationConfigurationInformation.AddPlugInBaseAttributesToConfiguration(sourceValue);

            // The agent is not stored in the XML, so the view factory restores AgentId from this
            // "Agent" entry.
            checkOperationConfigurationInformation.Agents.Add("Agent", sourceValue.AgentId);

            return checkOperationConfigurationInformation;
        }
    }
}
