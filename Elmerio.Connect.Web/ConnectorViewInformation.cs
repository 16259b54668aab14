/*
 * Holds a connector's editable settings for a form. Data annotations require its type, names,
 * identifier, flags and description, and its group ids sit alongside the known groups offered for
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class ConnectorViewInformation
    {
        [Required]
        public string Type { get; set; }

        [Required]
        public string DisplayName { get; set; }

        [Required]
        public Guid Id { get; set; }

        [Required]
        public bool QueueMissed { get; set; }

        public string Comment { get; set; }

        [Required]
        public string Description { get; set; }

        public IList<Guid> ConnectorGroups { get; set; }

        /// <summary>
        /// Range bounds are inclusive, so 0 and 100 pass while 101 fails model validation.
        /// </summary>
        [Required, Range(minimum: 0, maximum: 100)]
        public int DeletionThreshold { get; set; }

        public IList<ChooseConnectorGroupViewInformation> SelectedKnownConnectorGroups { get; set; }

        [Required]
        public bool Enabled { get; set; }

        public Guid? Image { get; set; }
    }
}
