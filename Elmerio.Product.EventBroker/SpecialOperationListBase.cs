/*
 * Wraps an existing operation list so it can be passed around as the same interface while its type
 * marks a state; the queued, running, disabled and group-conflict lists add nothing else. Every
 * member forwards to the wrapped list, so reads show its current values and setters change the
 * wrapped list itself. A wrapper keeps the real Id, where SingletonOperationListBase returns
 * Guid.Empty and throws from its other members.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Base class for an operation list that wraps another operation list in a special state.
	/// </summary>
	public abstract class SpecialOperationListBase
		: IOperationListInformation
	{
		#region Fields

		private readonly IOperationListInformation _OperationList;

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		protected SpecialOperationListBase(IOperationListInformation operationList)
		{
			// Rejecting null here keeps every forwarding member from dereferencing a null list.
			if (operationList == null)
			{
				throw new ArgumentNullException("operationList");
			}

			_OperationList = operationList;
		}

		#endregion

		#region IOperationListInformation Members

		/// <see cref="IBasicOperationListInformation.Id"/>
		public Guid Id
		{
			get { return _OperationList.Id; }
		}

		/// <see cref="IBasicOperationListInformation.Name"/>
		public string Name
		{
			get { return _OperationList.Name; }
		}

		/// <see cref="IBasicOperationListInformation.Comment"/>
		public string Comment
		{
			get { return _OperationList.Comment; }
		}

		/// <see cref="IOperationListInformation.HasCheckOperation"/>
		public bool HasCheckOperation
		{
			get { return _OperationList.HasCheckOperation; }
		}

		/// <see cref="IOperationListInformation.CheckOperation"/>
		public ICheckOperationConfigurationInformation CheckOperation
		{
			get { return _OperationList.CheckOperation; }
			// Assignments write through to the wrapped list; the wrapper keeps no value of its
			// own.
			set { _OperationList.CheckOperation = value; }
		}

		/// <see cref="IOperationListInformation.Operations"/>
		public ITree<IOperationConfigurationInformation> Operations
		{
			get { return _OperationList.Operations; }
			set { _OperationList.Operations = value; }
		}

		/// <see cref="IOperationListInformation.Schedule"/>
		public IOperationListSchedule Schedule
		{
			get { return _OperationList.Schedule; }
		}

		/// <see cref="IBasicOperationListInformation.XmlConfiguration"/>
		public XElement XmlConfiguration
		{
			get { return _OperationList.XmlConfiguration; }
		}

        /// <see cref="IBasicOperationListInformation.QueueMissed"/>
        public bool QueueMissed
        {
            get { return _OperationList.QueueMissed; }
        }

        /// <see cref="IBasicOperationListInformation.RunOnStartup"/>
        public bool RunOnStartup
        {
            get { return _OperationList.RunOnStartup; }
        }
		
		/// <see cref="IOperationListInformation.Enabled"/>
		public bool Enabled
		{
			get { return _OperationList.Enabled; }
			set { _OperationList.Enabled = value; }
		}

		/// <see cref="IOperationListInformation.Groups"/>
		public IList<Guid> Groups
		{
			// The list is returned as the wrapped object gives it, with no copy made here.
			get { return _OperationList.Groups; }
		}

		/// <see cref="IOperationListInformation.TriggerGroups"/>
		public IList<Guid> TriggerGroups
		{
			get { return _OperationList.TriggerGroups; }
		}

		#endregion
    }
}
