/*
 * Immutable engine status holding only a change identifier, fixed at construction and exposed
 * read-only through IEngineStatus.
 */
using System;
using Elmerio.Product.EventBroker;

namespace Elmerio.Product.EventBroker
{
    public class EngineStatus
        : IEngineStatus
    {
        public EngineStatus(Guid changeId)
        {
            _ChangeId = changeId;
        }

        #region IEngineStatus Members

        public Guid ChangeId
        {
            get { return _ChangeId; }
        }

        private readonly Guid _ChangeId;

        #endregion
    }
}
