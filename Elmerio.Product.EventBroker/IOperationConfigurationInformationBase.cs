/*
 * Describes one configured operation: the owning list id, the operation id, the plug-in name, its
 * XML settings, agent ids keyed by string, and a retry count and wait. The operation id and both
 * retry values can be set; everything else is read-only.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;
using System.ServiceModel;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationConfigurationInformationBase
    {
        Guid OperationListId { get; }
        Guid OperationId { get; set; }
        string PlugInName { get; }
        XElement XmlConfiguration { get; }
        IDictionary<string, Guid> Agents { get; }
        int Retries { get; set; }
        TimeSpan RetryWait { get; set; }
    }
}
