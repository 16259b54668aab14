using System;
using ZenmeDor.Web;

namespace Elmerio.Connect.Web
{

    /// <summary>
    /// Contains view information for inserting a connector schedule.
    /// </summary>
    public class CreateConnectorScheduleViewInformation : CreateScheduleViewInformation
    {

        /// <summary>
        /// Gets or sets the type of the timing.
        /// </summary>
        /// <value>
        /// The type of the timing.
        /// </value>
        public ConnectorTimingType TimingType { get; set; }

        /// <summary>
        /// Gets or sets the connector id.
        /// </summary>
        /// <value>
        /// The connector id.
        /// </value>
        public Guid ConnectorId { get; set; }

        /// <summary>
        /// Gets the create or update text.
        /// </summary>
        public string CreateOrUpdateText
        {
            // The button label follows EditMode. When true it reads as an update of an existing
            // schedule, otherwise as a create.
            get { return EditMode ? ConnectorControllerResources.UpdateText : ConnectorControllerResources.CreateText; }
        }

    }
}
