/*
 * Turns an AD agent form model into a stored AgentInformation record. The form's preset choice is
 * reduced to one AuthenticationTypes value, which is packed with the server and credentials into
 * an ADAgentConfiguration. That configuration is serialized to XML by a reused adapter and wrapped
 * with the form's Id and Name. ADAgentViewInformationFactory does the reverse and reads such
 * records back into the form.
 */
namespace Elmerio.Product.EventBroker
{
    using System.DirectoryServices;
    using System.Linq;
    using ZenmeDor;

    /// <summary>
    /// The ADAgentViewInformationAdapter
    /// </summary>
    public class ADAgentViewInformationAdapter : ADAgentAttributeBase, IValueAdapter<AgentInformation, ADAgentViewInformation>
    {
        /// <summary>
        /// Created once in the constructor and reused by every Transform call on this instance.
        /// </summary>
        readonly ADAgentConfigurationToXmlAdapter _ADAgentConfigurationToXmlAdapter;

        /// <summary>
        /// Initializes a new instance of the <see cref="ADAgentViewInformationAdapter"/> class.
        /// </summary>
        public ADAgentViewInformationAdapter()
        {
            _ADAgentConfigurationToXmlAdapter = new ADAgentConfigurationToXmlAdapter();
        }

        /// <summary>
        /// Converts a value view of type <see cref="ADAgentViewInformation"/> to an agent of type <see cref="AgentInformation"/>.
        /// </summary>
        /// <param name="sourceValue"><see cref="ADAgentViewInformation" /> value to be converted.</param>
        /// <returns>
        /// A converted value.
        /// </returns>
        public AgentInformation Transform(ADAgentViewInformation sourceValue)
        {
            AuthenticationTypes authenticationType;
            // Basic maps to None, while Secure and Anonymous map straight to the flag of the same
            // name, so a fixed preset always stores exactly one value.
            switch(sourceValue.PredefinedSelection)
            {
                case StandardADAgentSelection.Basic:
                    authenticationType = AuthenticationTypes.None;
                    break;
                case StandardADAgentSelection.Secure:
                    authenticationType = AuthenticationTypes.Secure;
                    break;
                case StandardADAgentSelection.Anonymous:
                    authenticationType = AuthenticationTypes.Anonymous;
                    break;
                case StandardADAgentSelection.Custom:
                    // For Custom, each checked flag is passed by its name as a string to
                    // AuthenticationTypeStringToEnum, and the single value it returns is stored.
                    authenticationType = AuthenticationTypeExtensions.AuthenticationTypeStringToEnum(sourceValue.Authentication.Select(item => item.ToString()));
                    break;
                default:
                    // Any preset value not listed above is stored the same way as Basic.
                    authenticationType = AuthenticationTypes.None;
                    break;
            }


            var agent = new ADAgentConfiguration
            {
                Server = sourceValue.Server,
                Username = sourceValue.Username,
                Password = sourceValue.Password,
                Authentication = authenticationType
            };

            // The XML produced here is what ADAgentViewInformationFactory later reads back through
            // ExtendedXmlConfiguration.
            var configuration = _ADAgentConfigurationToXmlAdapter.Transform(agent);
            // This is the same plug-in name string that ADAgentViewInformation assigns to
            // PlugInName.
            var agentInformation = new AgentInformation(sourceValue.Id, "Elmerio.EventBroker.Agent.AD", sourceValue.Name, configuration);
            return agentInformation;
        }
    }
}
