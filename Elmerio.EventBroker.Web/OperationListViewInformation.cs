/*
 * View models for operation lists: a create form, an edit form that adds the list id, a holder for
 * a list's schedule timings and a copy form. Only the schedules holder does work of its own; it
 * fetches timings from the event service when it is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ZenmeDor;
using ZenmeDor.Collections;
using ZenmeDor.Extension;
using Elmerio.Product.EventBroker;

namespace Elmerio.EventBroker.Web
{
    public class OperationListViewInformation : IOperationListViewInformation
    {
        #region Properties

        /// <summary>
        /// Required makes model validation reject a list that has no name.
        /// </summary>
        [Required]
        public string Name
        {
            get;
            set;
        }

        public string Comment
        {
            get;
            set;
        }
        public bool RunOnStartup
        {
            get;
            set;
        }

        public bool QueueMissed
        {
            get;
            set;
        }

        #endregion Properties

    }

    public class OperationListEditViewInformation : OperationListViewInformation, IOperationListEditViewInformation
    {
        #region Properties

        public Guid Id
        {
            get;
            set;
        }

        #endregion Properties
    }

    public class OperationListSchedules : IOperationListSchedules
    {
        #region Constructors

        /// <summary>
        /// Makes one call to the event service at construction, so building this object depends on
        /// that call succeeding for the given id.
        /// </summary>
        public OperationListSchedules(IEventServiceClient eventServiceClient, Guid operationListId)
        {
            OperationListId = operationListId;
            Timings = eventServiceClient.GetOperationList(operationListId).Schedule.Timings;
        }

        #endregion Constructors

        #region Properties

        public IEnumerable<ITiming> Timings
        {
            get;
            set;
        }

        public Guid OperationListId
        {
            get; 
            set;
        }

        #endregion Properties
    }

    public class CopyOperationListViewInformation : ICopyOperationListViewInformation
    {
        #region Properties

        public string OperationListToCopyId
        {
            get;
            set;
        }

        public string SourceOperationListName
        {
            get;
            set;
        }

        /// <summary>
        /// Only the new name is required; the source fields are not validated.
        /// </summary>
        [Required]
        public string NewOperationListName
        {
            get;
            set;
        }

        #endregion Properties
    }
}
