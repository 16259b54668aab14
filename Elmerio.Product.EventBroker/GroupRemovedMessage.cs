/*
 * Carries a removed group's id as a message whose value is fixed at construction and only read
 * afterwards.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker {
    public class GroupRemovedMessage : IGroupRemovedMessage {
        #region Constructors

        /// <summary>
        /// Stores any Guid as given, including Guid.Empty, without validation.
        /// </summary>
        public GroupRemovedMessage(Guid groupId) {
            _GroupId = groupId;
        }

        #endregion

        #region Properties

        public Guid GroupId {
            get { return _GroupId; }
        }

        #endregion

        #region Declarations

        private readonly Guid _GroupId;

        #endregion
    }
}
