/*
 * Form model for the run history clearing operation, with data annotation checks on its fields.
 * New instances start with a seven-day retention and the ClearRunHistory plug-in name.
 * ApplicableAgents and AgentId are the members required by
 * IPlugInUsingAgentConfigurationInformationView.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class ClearRunHistoryPlugInConfigurationViewInformation : StandardPlugInConfigurationInformationViewBase, IPlugInUsingAgentConfigurationInformationView
    {
        /// <summary>
        /// Retention applied to new forms; ClearRunHistoryPluginConfigurationViewFactory overwrites
        /// it with the stored value.
        /// </summary>
        private const int DefaultDeleteRunsAfterDays = 7;

        public ClearRunHistoryPlugInConfigurationViewInformation()
        {
            DeleteRunsAfterDays = DefaultDeleteRunsAfterDays;
            PlugInName = "Elmerio.EventBroker.PlugIn.ClearRunHistory";
        }

        /// <summary>
        /// Nullable, so model binding can leave it null when the field is posted blank.
        /// </summary>
        [ValidPositiveNullableInteger(ErrorMessageResourceType = typeof(OperationControllerResources), ErrorMessageResourceName = "InvalidDeleteAfterRunsErrorMessage")]
        public int? DeleteRunsAfterDays
        {
            get;
            set;
        }

        /// <summary>
        /// Required and subject to the directory check; both failures report through the listed
        /// resource messages.
        /// </summary>
        [ValidDirectory(ErrorMessageResourceType = typeof(OperationControllerResources), ErrorMessageResourceName = "InvalidFilePathErrorMessage")]
        [Required]
        public string ArchiveFileLocation
        {
            get;
            set;
        }

        /// <summary>
        /// Left blank, ClearRunHistoryPlugInConfigurationViewAdapter stores the default XSL file
        /// name instead.
        /// </summary>
        public string CustomXslFilePath
        {
            get;
            set;
        }

        public IEnumerable<IAgentInformation> ApplicableAgents
        {
            get;
            set;
        }

        public Guid AgentId
        {
            get;
            set;
        }
    }
}
