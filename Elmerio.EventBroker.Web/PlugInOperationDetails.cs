/*
 * Settable data object describing a plug-in operation's place in an operation tree. It holds the
 * list and operation ids, links to the parent and previous operations and position flags. It also
 * carries the selected plug-in view name and a map of plug-in view names. It has no logic, and
 * callers set every value.
 */
using System;
using System.Collections.Generic;
using Elmerio.EventBroker.Web.Models;

namespace Elmerio.EventBroker.Web
{
    public class PlugInOperationDetails : IOperationDetails
    {
        public Guid OperationListId { get; set; }
        public Guid OperationId { get; set; }

        public bool IsLeaf { get; set; }
        public bool IsRoot { get; set; }
        public bool IsTopLevel { get; set; }
        public bool HasNext { get; set; }
        public Guid ParentOperationId { get; set; }
        public OperationTreeItemType OperationTreeItemType { get; set; }
        public bool IsScripted { get; set; }

        public Guid PreviousOperationId { get; set; }

        public bool IsFirstChild { get; set; }

        public string SelectedPlugInOperationView { get; set; }

        public Dictionary<string,string> PlugInViewNamesDictionary { get; set; }
    }
}
