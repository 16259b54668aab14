using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Contains the base view for members contained in groups.
    /// </summary>
    /// <typeparam name="TMemberConfiguration">The type of the member's configuration.</typeparam>
    /// <typeparam name="TGroupConfiguration">The type of the group's configuration.</typeparam>
    public class MemberGroupsViewInformationBase<TMemberConfiguration, TGroupConfiguration>
        where TGroupConfiguration : CoreGroupConfigurationViewInformation
    {
        /// <summary>
        ///   Gets or sets a list of group membership information.
        /// </summary>
        public IList<InGroupViewInformation> MembersInGroup { get; set; }

        /// <summary>
        ///   Gets or sets a list of member configurations.
        /// </summary>
        public IList<TMemberConfiguration> MemberConfigurations { get; set; }

        /// <summary>
        /// Gets the Grouping configuration.
        /// </summary>
        public TGroupConfiguration Configuration { get; set; }
    }
}
