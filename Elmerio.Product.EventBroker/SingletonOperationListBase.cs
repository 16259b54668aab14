using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
	/// <summary>
	/// Adapter for a <see cref="IOperationListInformation" /> that represents an unknown state.
	/// </summary>
	/// <remarks>
	/// This class has been implemented as a singleton to allow the representation of the unknown state to be easily used throughout the client application and to keep down the amount of
	/// instances associated with the operation lists.
	/// </remarks>
	public abstract class SingletonOperationListBase<T> 
		: SingleTypeSingletonBase<T>, IOperationListInformation
	{
		#region IOperationListInformation Members

		/// <see cref="IBasicOperationListInformation.Id"/>
		public Guid Id
		{
			// Every placeholder reports an empty id, so it never matches a real list.
			get
			{
				return Guid.Empty;
			}
		}

		/// <see cref="IBasicOperationListInformation.Name"/>
		public string Name
		{
			// All other members throw, so code that reaches these placeholders must check for them
			// by type or instance before reading list data; setters throw too, so nothing can be
			// stored on them.
			get { throw new Exception(OperationResources.DoNotUseMessage); }
		}

		/// <see cref="IBasicOperationListInformation.Comment"/>
		public string Comment
		{
			get { throw new Exception(OperationResources.DoNotUseMessage); }
		}

		/// <see cref="IOperationListInformation.HasCheckOperation"/>
		public bool HasCheckOperation
		{
			get { throw new Exception(OperationResources.DoNotUseMessage); }
		}

		/// <see cref="IOperationListInformation.CheckOperation"/>
		public ICheckOperationConfigurationInformation CheckOperation 
		{
			get { throw new Exception(OperationResources.DoNotUseMessage); }
			set { throw new Exception(OperationResources.DoNotUseMessage); }
		}

		/// <see cref="IOperationListInformation.Operations"/>
		public ITree<IOperationConfigurationInformation> Operations
		{
			get { throw new Exception(OperationResources.DoNotUseMessage); }
			set { throw new Exception(OperationResources.DoNotUseMessage); }
		}

		/// <see cref="IOperationListInformation.Schedule"/>
		public IOperationListSchedule Schedule
		{
			get { throw new Exception(OperationResources.DoNotUseMessage); }
		}

		/// <see cref="IBasicOperationListInformation.XmlConfiguration"/>
		public XElement XmlConfiguration
		{
			get { throw new Exception(OperationResources.DoNotUseMessage); }
		}

        /// <see cref="IBasicOperationListInformation.QueueMissed"/>
        public bool QueueMissed
        {
            get { throw new Exception(OperationResources.DoNotUseMessage); }
        }

        /// <see cref="IBasicOperationListInformation.RunOnStartup"/>
        public bool RunOnStartup
        {
            get { throw new Exception(OperationResources.DoNotUseMessage); }
        }

		/// <see cref="IOperationListInformation.Enabled"/>
		public bool Enabled
		{
			get { throw new Exception(OperationResources.DoNotUseMessage); }
			set { throw new Exception(OperationResources.DoNotUseMessage); }
		}

		/// <see cref="IOperationListInformation.Groups"/>
		public IList<Guid> Groups
		{
			get { throw new Exception(OperationResources.DoNotUseMessage); }
		}

		/// <see cref="IOperationListInformation.TriggerGroups"/>
		public IList<Guid> TriggerGroups
		{
			get { throw new Exception(OperationResources.DoNotUseMessage); }
		}

		#endregion
	}
}
