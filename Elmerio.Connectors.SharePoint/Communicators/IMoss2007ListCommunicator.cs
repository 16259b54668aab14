namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// Reads and writes the items of a MOSS 2007 list.
    /// </summary>
    public interface IMoss2007ListCommunicator : IDisposable
    {
        /// <summary>The list's field definitions (Field elements).</summary>
        IEnumerable<XElement> GetListFields(IMoss2007ListConnectorInformation connectorInformation);

        /// <summary>Every item.</summary>
        IEnumerable<IEnumerable<IListPropertyData>> GetAllListItems(IMoss2007ListConnectorInformation connectorInformation);

        /// <summary>The items modified at or after the time (yyyy-MM-ddTHH:mm:ssZ).</summary>
        IEnumerable<IEnumerable<IListPropertyData>> GetChangedListItems(string modifiedSince, IMoss2007ListConnectorInformation connectorInformation);

        /// <summary>Adds the items without an ID and updates the others; returns the IDs in item order.</summary>
        IEnumerable<int> ModifyListItemAndReturnId(IEnumerable<IEnumerable<IListPropertyData>> items, IMoss2007ListConnectorInformation connectorInformation);

        /// <summary>Deletes items by ID.</summary>
        void DeleteListItems(IEnumerable<int> ids, IMoss2007ListConnectorInformation connectorInformation);

        /// <summary>Deletes every item.</summary>
        void DeleteAllListItems(IMoss2007ListConnectorInformation connectorInformation);
    }
}
