/*
 * Holds the static settings the connector reports to the synchronization engine: the configuration
 * parameters shown on each configuration page, and the capability flags that tell the engine how
 * import and export behave. Both are built once, when the class is first used, and are read-only
 * references after that.
 */
using System.Collections.Generic;
using Microsoft.MetadirectoryServices;

namespace Elmerio.Product.IdentityBroker
{
    public static class ConfigConstants
    {
        /// <summary>
        /// The authentication drop-down offers only this single option, so basic authentication is
        /// the only choice a user can select.
        /// </summary>
        private static readonly string[] AuthenticationTypes = new[]
            {
                ConfigParameterResources.ConfigParameterValueBasicAuthentication
            };

        /// <summary>
        /// Connectivity holds host, port and timeout as plain strings with resource-supplied
        /// defaults, so any numeric values must be parsed wherever they are read. A divider sits
        /// before the credential group, and the password uses an encrypted string parameter so it
        /// is not stored as plain text. The false flag on the drop-down keeps its list fixed.
        /// Global, Schema and Partition map to empty lists rather than being left out, so a lookup
        /// by any of these pages returns an empty list instead of failing. The run step page adds
        /// only a run-step timeout.
        /// </summary>
        public static readonly IDictionary<ConfigParameterPage, IList<ConfigParameterDefinition>> ConfigParameters =
            new Dictionary<ConfigParameterPage, IList<ConfigParameterDefinition>>
                {
                    {
                        ConfigParameterPage.Connectivity, new List<ConfigParameterDefinition>
                            {
                                ConfigParameterDefinition.CreateStringParameter(ConfigParameterResources.ConfigParameterHost,           string.Empty, ConfigParameterResources.ConfigParameterHostDefaultValue),
                                ConfigParameterDefinition.CreateStringParameter(ConfigParameterResources.ConfigParameterPort,           string.Empty, ConfigParameterResources.ConfigParameterPortDefaultValue),
                                ConfigParameterDefinition.CreateStringParameter(ConfigParameterResources.ConfigParameterTimeout,        string.Empty, ConfigParameterResources.ConfigParameterTimeoutDefaultValue),
                                ConfigParameterDefinition.CreateDividerParameter(),
                                ConfigParameterDefinition.CreateDropDownParameter(ConfigParameterResources.ConfigParameterAuthenticationType, AuthenticationTypes, false, ConfigParameterResources.ConfigParameterAuthenticationTypeDefaultValue),
                                ConfigParameterDefinition.CreateStringParameter(ConfigParameterResources.ConfigParameterUsername, string.Empty),
                                ConfigParameterDefinition.CreateEncryptedStringParameter(ConfigParameterResources.ConfigParameterPassword,           string.Empty),
                                ConfigParameterDefinition.CreateCheckBoxParameter(ConfigParameterResources.ConfigParameterEnableTLS)
                            }
                    },
                    {
                        ConfigParameterPage.Global, new List<ConfigParameterDefinition>()
                    },
                    {
                        ConfigParameterPage.Schema, new List<ConfigParameterDefinition>()
                    },
                    {
                        ConfigParameterPage.Partition, new List<ConfigParameterDefinition>()
                    },
                    {
                        ConfigParameterPage.RunStep, new List<ConfigParameterDefinition>
                            {
                                ConfigParameterDefinition.CreateStringParameter(ConfigParameterResources.ConfigParameterRunstepTimeout, string.Empty, ConfigParameterResources.ConfigParameterRunstepTimeoutDefaultValue)
                            }
                    }
                };

        /// <summary>
        /// Export is attribute-update style, so the engine sends only changed attributes and no
        /// full export. The DN is the anchor and renames are allowed, which fits ExportProxy
        /// turning Replace entries into modify-DN requests. Delete followed by add is sent as a
        /// replace, passwords are not exported in the first pass, and hierarchy, partitions,
        /// password operations and concurrent runs are declared as supported. No normalization is
        /// applied to values.
        /// </summary>
        public static readonly MACapabilities MaCapabilities = new MACapabilities
            {
                ConcurrentOperation           = true,
                DeleteAddAsReplace            = true,
                DeltaImport                   = true,
                DistinguishedNameStyle        = MADistinguishedNameStyle.Ldap,
                ExportPasswordInFirstPass     = false,
                ExportType                    = MAExportType.AttributeUpdate,
                FullExport                    = false,
                IsDNAsAnchor                  = true,
                NoReferenceValuesInFirstExport= false,
                Normalizations                = MANormalizations.None,
                ObjectConfirmation            = MAObjectConfirmation.Normal,
                ObjectRename                  = true,
                SupportExport                 = true,
                SupportHierarchy              = true,
                SupportImport                 = true,
                SupportPartitions             = true,
                SupportPassword               = true
            };
    }
}
