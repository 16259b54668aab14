using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web.Models
{
    /// <summary>
    /// Provides information about operation lists and the status of the client connection.
    /// </summary>
    public class OperationListWithStatus : IOperationListWithStatus
    {
        /// <summary>
        /// The group identifier to filter results.
        /// </summary>
        private readonly Guid? _GroupId;

        /// <summary>
        /// The operation lists that were retrieved.
        /// </summary>
        private readonly IEnumerable<IOperationListInformation> _OperationLists;

        /// <summary>
        /// The status of the client connection.
        /// </summary>
        private readonly IEventClientStatus _ClientStatus;

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationListWithStatus"/> class.
        /// </summary>
        /// <param name="eventServiceClient">The event service client instance.</param>
        /// <param name="groupId">The group identifier to filter results.</param>
        public OperationListWithStatus(IEventServiceClient eventServiceClient, Guid? groupId)
        {
            _GroupId = groupId;
            // The status is read once here, so it does not change for the lifetime of this
            // instance.
            _ClientStatus = eventServiceClient.GetStatus();
            // ToArray takes a single snapshot of the lists. Later enumerations and filtering then
            // run over that snapshot instead of calling the client again.
            _OperationLists = eventServiceClient.GetAllOperationLists().ToArray();
        }


        #region Implementation of IOperationListWithStatus

        /// <summary>
        /// Gets the operation lists.
        /// </summary>
        public IEnumerable<IOperationListInformation> OperationLists
        {
            get
            {
                // With no group id every list is returned. Otherwise the filter is applied again
                // on each enumeration, and only lists whose Groups contain the id are kept.
                return !_GroupId.HasValue
                           ? _OperationLists
                           : _OperationLists.Where(list => list.Groups.Contains(_GroupId.Value));
            }
        }

        /// <summary>
        /// Gets the client status.
        /// </summary>
        public IEventClientStatus ClientStatus
        {
            get { return _ClientStatus; }
        }

        #endregion
    }
}
