using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The management operations of the group engine.
    /// </summary>
    [ServiceContract]
    public interface IGroupEngineCollector
    {
        /// <summary>
        /// Gets the group engine.
        /// </summary>
        IGroupEngine GroupEngine { get; }

        /// <summary>
        /// Gets the groups.
        /// </summary>
        [OperationContract]
        IEnumerable<Group> GetGroups();

        /// <summary>
        /// Adds the group.
        /// </summary>
        [OperationContract]
        Guid AddGroup(GroupInformation group);

        /// <summary>
        /// Updates the group.
        /// </summary>
        [OperationContract]
        void UpdateGroup(Group group);

        /// <summary>
        /// Removes the group.
        /// </summary>
        [OperationContract]
        void RemoveGroup(Guid id);
    }
}
