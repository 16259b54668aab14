/*
 * Pairs one connector group's configuration with whether the user selected it on a form.
 */
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web
{
    public class ChooseConnectorGroupViewInformation
    {
        [Required]
        public ConnectorGroupConfigurationViewInformation Configuration { get; set; }

        [Required]
        public bool Selected { get; set; }
    }
}
