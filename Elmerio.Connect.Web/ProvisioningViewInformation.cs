/*
 * Defines view models for provisioning on a link: a task's function controls, the task list for
 * one direction and step, the PowerShell task form, a provision type's description and the type
 * chooser. Link id, direction, ProvisioningStep and provision ids recur because the controller
 * calls address a task by them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public class ProvisionFunctionsViewInformation
    {
        public bool IsScripted { get; set; }

        public Guid ProvisionId { get; set; }

        public Guid PreviousProvisionId { get; set; }

        public Guid LinkId { get; set; }

        /// <summary>
        /// Spelled IsInComing here but IsIncoming on the other models, so any binding must use each
        /// class's exact property name.
        /// </summary>
        public bool IsInComing { get; set; }

        public ProvisioningStep ProvisioningStep { get; set; }

        public string ProvisioningType { get; set; }

        public bool IsLinkEnabled { get; set; }
    }

    public class DisplayLinkProvisionViewInformation
    {
        public Guid LinkId { get; set; }

        public bool IsIncoming { get; set; }

        public ProvisioningStep ProvisioningStep { get; set; }

        public BasicProvisioningTaskInformation[] ProvisioningTasks { get; set; }

        public bool IsLinkEnabled { get; set; }

        public IDictionary<string, string> ProvisioningTaskDisplayNames { get; set; }
    }

    /// <summary>
    /// The form model read and written by PowerShellProvisioningController. On save, IsEditMode
    /// chooses between updating and adding the task. The adapter, connector, locker and link
    /// members are Guid-to-string dictionaries.
    /// </summary>
    public class PowerShellProvisioningViewInformation : IProvisionViewInformation
    {
        public bool IsEditMode { get; set; }

        public ProvisionDetailsViewInformation CoreDetails { get; set; }

        /// <summary>
        /// Because Script is Required, an empty script fails model validation and the form is shown
        /// again.
        /// </summary>
        [Required]
        public string Script { get; set; }

        public Dictionary<Guid, string> Adapters { get; set; }

        public Dictionary<Guid, string> Connectors { get; set; }

        public Dictionary<Guid, string> Lockers { get; set; }

        public IDictionary<Guid, string> Links { get; set; }
    }

    public class ProvisionTypeDescriptionViewInformation
    {
        public string Name { get; set; }

        public string ProvisionDescription { get; set; }

        public string ProvisionDisplayName { get; set; }
    }

    public class ChooseProvisioningViewInformation
    {
        public Guid LinkId { get; set; }

        public IEnumerable<IProvisioningTaskFactoryDescriptionInformation> AvailableProvisions { get; set; }

        public string ProvisionType { get; set; }

        public Guid PreviousProvisionId { get; set; }

        public bool IsIncoming { get; set; }

        public ProvisioningStep ProvisioningStep { get; set; }
    }
}
