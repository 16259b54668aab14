using System;
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The engine that keeps the groups of operation lists.
    /// </summary>
    public interface IGroupEngine : IEngine, IEngineState, IEngineStatus, IElmerioEnginePlugIn
    {
        /// <summary>
        /// Gets all the groups.
        /// </summary>
        IEnumerable<Group> GetGroups();

        /// <summary>
        /// Gets the group with the given id.
        /// </summary>
        IGroup GetGroup(Guid groupId);

        /// <summary>
        /// Gets the groups whose exclusion flag is the given value.
        /// </summary>
        IEnumerable<Group> GetBoundaryGroups(bool exclusionGroup);

        /// <summary>
        /// Adds a group and returns its id.
        /// </summary>
        Guid AddGroup(GroupInformation groupInformation);

        /// <summary>
        /// Updates a group.
        /// </summary>
        void UpdateGroup(Group group);

        /// <summary>
        /// Removes a group.
        /// </summary>
        void RemoveGroup(Guid id);
    }
}
