/*
 * Rebuilds the AD agent form model from a stored AgentInformation record. The extended XML is
 * parsed into an ADAgentConfiguration, and its authentication value is turned into a list of
 * selected flags. That list decides which preset the form shows: a lone None, Secure or Anonymous
 * flag maps back to the Basic, Secure or Anonymous preset. Anything else is shown as Custom, with
 * the list kept so the checkboxes can be filled.
 */
namespace Elmerio.Product.EventBroker
{
    using System;
    using System.DirectoryServices;
    using System.Linq;
    using ZenmeDor;
    using System.Collections.Generic;

    /// <summary>
    /// Factory for <see cref="ADAgentViewInformation"/>
    /// </summary>
    public class ADAgentViewInformationFactory : ADAgentAttributeBase, IPlugInFactory<ADAgentViewInformation, AgentInformation>
    {
        /// <summary>
        /// Created once in the constructor and reused for every record this instance converts.
        /// </summary>
        readonly ADAgentConfigurationFactory _ADAgentConfigurationFactory;

        /// <summary>
        /// Initializes a new instance of the <see cref="ADAgentViewInformationFactory" /> class.
        /// </summary>
        public ADAgentViewInformationFactory()
        {
            _ADAgentConfigurationFactory = new ADAgentConfigurationFactory();
        }

        /// <summary>
        /// Creates a component of type <see cref="ADAgentViewInformation" /> from factory information of type <see cref="AgentInformation" />.
        /// </summary>
        /// <param name="factoryInformation">Information that is to be converted to a component of type <see cref="ADAgentViewInformation" /></param>
        /// <returns>
        /// A component.
        /// </returns>
        public ADAgentViewInformation CreateComponent(AgentInformation factoryInformation)
        {
            var extendedthisConfiguration = factoryInformation.ExtendedXmlConfiguration;

            var config = _ADAgentConfigurationFactory.CreateComponent(extendedthisConfiguration);

            // This list is used twice: it picks the preset below and it becomes the form's
            // Authentication list.
            List<AuthenticationTypes> selectedAuth = config.Authentication.GetAllSelectedItems<AuthenticationTypes>().ToList();
            // None only counts when it is the sole entry, so with several flags it is removed; for
            // example, [None, Secure] becomes [Secure] and then maps to the Secure preset.
            if (selectedAuth.Count() > 1)
            {
                selectedAuth.Remove(AuthenticationTypes.None);
            }

            StandardADAgentSelection predefined;
            // A fixed preset needs exactly one remaining flag, so [Secure, Signing] falls through
            // to Custom.
            if (selectedAuth.Count == 1 && selectedAuth.Contains(AuthenticationTypes.None))
            {
                predefined = StandardADAgentSelection.Basic;
            }
            else if (selectedAuth.Count == 1 && selectedAuth.Contains(AuthenticationTypes.Secure))
            {
                predefined = StandardADAgentSelection.Secure;
            }
            else if (selectedAuth.Count == 1 && selectedAuth.Contains(AuthenticationTypes.Anonymous))
            {
                predefined = StandardADAgentSelection.Anonymous;
            }
            else
            {
                // An empty list also ends up here, because no single-flag test can match it.
                predefined = StandardADAgentSelection.Custom;
            }

            // The cleaned list is stored even for fixed presets, so switching the form to Custom
            // starts from the flags that were saved.
            var viewInformation = new ADAgentViewInformation
            {
                Id = factoryInformation.Id,
                Name = factoryInformation.Name,
                Authentication = selectedAuth,
                Server = config.Server,
                Username = config.Username,
                Password = config.Password,
                PredefinedSelection = predefined
            };

            return viewInformation;
        }
    }
}
