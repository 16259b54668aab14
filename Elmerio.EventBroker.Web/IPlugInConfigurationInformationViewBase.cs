/*
 * Fields shared by plug-in configuration views: the operation's list, its own id and its parent,
 * its tree item type, the plug-in name, retry count and wait, and whether the view is editing.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Elmerio.EventBroker.Web
{
    public interface IPlugInConfigurationInformationViewBase
    {
        Guid OperationListId { get; set; }

        Guid OperationId { get; set; }

        Guid ParentOperationId { get; set; }

        OperationTreeItemType OperationTreeItemType { get; set; }

        string PlugInName { get; set; }

        [Required]
        int Retries { get; set; }

        [Required]
        TimeSpan RetryWait { get; set; }

        bool EditMode { get; set; }
    }
}
