using System;
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Product.EventBroker {
    /// <summary>
    /// Forwards every IGroupEngine call unchanged to the plug-in found under Key, so it adds no
    /// caching, checks or translation of its own.
    /// </summary>
    public class GroupEngineAccessor : ElmerioEngineAccessor<GroupEnginePlugInKey, IGroupEngine>, IGroupEngine {
        #region Constructors

        /// <summary>
        /// The dictionary is handed to the base class, which is where the plug-in for Key is looked
        /// up.
        /// </summary>
        public GroupEngineAccessor(IDictionary<IElmerioEnginePlugInKey, IElmerioEnginePlugIn> plugInsDictionary) : base(plugInsDictionary) {}

        #endregion

        #region Properties

        protected override GroupEnginePlugInKey Key {
            // Always returns the one shared key instance, so every accessor of this type resolves
            // the same plug-in entry.
            get { return SingletonBase<GroupEnginePlugInKey, GroupEnginePlugInKey>.Instance; }
        }

        #endregion

        #region IGroupEngine

        /// <summary>
        ///   Gets the current engine state.
        /// </summary>
        /// <value> The current engine state. </value>
        public EngineState State {
            // Read on each access rather than stored, so callers always see the plug-in's live
            // state.
            get { return PlugIn.State; }
        }

        /// <summary>
        ///   Gets the engines current change id
        /// </summary>
        /// <value> The change id. </value>
        public Guid ChangeId {
            // Compare this value between calls to tell whether the plug-in's groups have changed
            // in the meantime.
            get { return PlugIn.ChangeId; }
        }

        /// <summary>
        ///   Returns a list of all Groups
        /// </summary>
        /// <returns> A list of all the known Groups. </returns>
        public IEnumerable<Group> GetGroups() {
            return PlugIn.GetGroups();
        }

        /// <summary>
        ///   Returns the Group object, by Group Id
        /// </summary>
        /// <param name="groupId"> The Id of the Group object you wish to retrieve </param>
        /// <returns> The Group object that matches the received Id. </returns>
        public IGroup GetGroup(Guid groupId) {
            return PlugIn.GetGroup(groupId);
        }

        /// <summary>
        ///   Gets the boundary groups.
        /// </summary>
        /// <param name="exclusionGroup"> if set to <c> true </c> [exclusion group]. </param>
        public IEnumerable<Group> GetBoundaryGroups(bool exclusionGroup) {
            return PlugIn.GetBoundaryGroups(exclusionGroup);
        }

        /// <summary>
        ///   Add a Group to the registry
        /// </summary>
        /// <param name="groupInformation"> The Group object you wish added to the Group registry. </param>
        /// <returns> The key to the Added Group (Guid format). </returns>
        public Guid AddGroup(GroupInformation groupInformation) {
            // The returned id is the one the plug-in assigns, not one made here.
            return PlugIn.AddGroup(groupInformation);
        }

        /// <summary>
        ///   Update a Group in the registry
        /// </summary>
        /// <param name="group"> The Group object you wish to update. </param>
        public void UpdateGroup(Group group) {
            PlugIn.UpdateGroup(group);
        }

        /// <summary>
        ///   Remove a Group from the registry
        /// </summary>
        /// <param name="id"> The Id of the Group object you wish removed. </param>
        public void RemoveGroup(Guid id) {
            PlugIn.RemoveGroup(id);
        }

        #endregion
    }

    /// <summary>
    /// The Name below identifies the group engine plug-in; changing it would break the match with
    /// that plug-in's key.
    /// </summary>
    public class GroupEnginePlugInKey : ElmerioEnginePlugInKeyBase<GroupEnginePlugInKey> {
        #region Properties

        public override string Name {
            get { return "Groups"; }
        }

        #endregion
    }
}
