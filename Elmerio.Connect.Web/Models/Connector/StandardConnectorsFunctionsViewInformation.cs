/*
 * A form model that carries a required scripted flag and an optional selected group.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.Connect.Web.Models.Connector
{
    public class StandardConnectorsFunctionsViewInformation
    {
        [Required]
        public Boolean IsScripted { get; set; }

        public Guid? SelectedGroup { get; set; }
    }
}
