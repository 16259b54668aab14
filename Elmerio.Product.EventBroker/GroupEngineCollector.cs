using System;
using System.Collections.Generic;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// The Group Engine Collector.
    /// </summary>
    public class GroupEngineCollector : IGroupEngineCollector
    {
        #region Fields

        /// <summary>
        /// Client-side wrapper that checks arguments before handing calls to the engine.
        /// </summary>
        private readonly IGroupEngine _GroupEngine;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the GroupEngineCollector class.
        /// </summary>
        /// <param name="groupEngine">The Group Engine instance.</param>
        public GroupEngineCollector(IGroupEngine groupEngine)
        {
            if (groupEngine == null)
                throw new ArgumentNullException("groupEngine");

            _GroupEngine = groupEngine;
        }

        #endregion

        #region IGroupEngineCollector Members

        /// <summary>
        /// Gets the Group Engine.
        /// </summary>
        public IGroupEngine GroupEngine
        {
            get { return _GroupEngine; }
        }

        /// <summary>
        /// Gets the groups.
        /// </summary>
        /// <returns>A collection of groups.</returns>
        public IEnumerable<Group> GetGroups()
        {
            return _GroupEngine.GetGroups();
        }

        /// <summary>
        /// Adds the specified group information.
        /// </summary>
        /// <param name="group">The group information to add.</param>
        /// <returns>The id of the added group.</returns>
        public Guid AddGroup(GroupInformation group)
        {
            // Null is rejected here so the engine never receives it.
            if (group == null)
                throw new ArgumentNullException("group");

            return _GroupEngine.AddGroup(group);
        }

        /// <summary>
        /// Updates the specified group.
        /// </summary>
        /// <param name="group">The group to update.</param>
        public void UpdateGroup(Group group)
        {
            if (group == null)
                throw new ArgumentNullException("group");

            _GroupEngine.UpdateGroup(group);
        }

        /// <summary>
        /// Removes the group specified by the id.
        /// </summary>
        /// <param name="id">The id of the group to remove.</param>
        public void RemoveGroup(Guid id)
        {
            // Guid ids cannot be null, so no check is needed; an unknown id is passed on to the
            // engine as given.
            _GroupEngine.RemoveGroup(id);
        }

        #endregion
        
    }
}
