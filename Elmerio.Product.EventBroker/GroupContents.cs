/*
 * A Group extended with two maps from operation-list Guid to display name: the operation lists,
 * which are required, and the trigger operation lists, which may be null. The first constructor
 * copies key, name, comment and flag from an existing group.
 */
namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;

	using ZenmeDor;

	[DataContract]
	public class GroupContents : Group, IGroupContents
	{
		public GroupContents(IGroup group, IDictionary<Guid, String> operationLists, IDictionary<Guid, String> triggerOperationLists)
			: this(group.Key, group.Name, group.Comment, group.ExclusionGroup, operationLists, triggerOperationLists)
		{
		}

		public GroupContents(Guid key, String name, String comment, Boolean exclusionGroup, IDictionary<Guid, String> operationLists, IDictionary<Guid, String> triggerOperationLists)
			: base(key, name, comment, exclusionGroup)
		{
			if (operationLists == null)
			{
				throw new ArgumentNullException("operationLists");
			}
			// The dictionaries are stored by reference, so later changes made by the caller show
			// through this object.
			OperationLists = operationLists;
			TriggerOperationLists = triggerOperationLists;
		}

		#region IGroupContents Members
		[DataMember]
		public IDictionary<Guid, String> OperationLists { get; protected set; }
		[DataMember]
		public IDictionary<Guid, String> TriggerOperationLists { get; protected set; }
		#endregion
	}
}
