/*
 * Pairs an operation list id with an XML configuration element.
 */
using System;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public interface IOperationInformation
    {
        Guid OperationListId { get; }
        XElement Configuration { get; }
    }
}
