/*
 * Selects an agent description's plug-in name. A null source throws when the property is read.
 */
namespace Elmerio.Product.EventBroker
{
    #region Using Directives.

    using ZenmeDor;

    #endregion Using Directives.

    public class AgentInformationNameAdapter
        : IValueAdapter<string, IAgentInformation>
    {
        #region Public Methods

        public string Transform(IAgentInformation sourceValue)
        {
            return sourceValue.PlugInName;
        }

        #endregion Public Methods
    }
}
