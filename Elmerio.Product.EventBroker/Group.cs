/*
 * Data records for a group: GroupInformation holds a required name, an optional comment and an
 * exclusion flag, and Group adds a Guid key. Both are data contracts whose protected setters let
 * the serializer fill them.
 */
namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Runtime.Serialization;

	[DataContract]
	public class GroupInformation : IGroupInformation
	{
		public GroupInformation(String name, String comment, Boolean exclusionGroup)
		{
			// Only the name is checked; a null comment is stored as is.
			if (name == null)
			{
				throw new ArgumentNullException("name");
			} 

			Name = name;
			Comment = comment;
			ExclusionGroup = exclusionGroup;
		}

		#region IGroupInformation Members
		[DataMember]
		public String   Name { get; protected set; }

		[DataMember]
		public String   Comment { get; protected set; }

		[DataMember]
		public Boolean ExclusionGroup { get; protected set; }
		#endregion
	}

	[DataContract]
	public class Group : GroupInformation, IGroup
	{
		public Group(Guid key, String name, String comment, Boolean exclusionGroup)
			: base(name, comment, exclusionGroup)
		{
			Key = key;
		}

		#region IGroup Members
		[DataMember]
		public Guid Key { get; protected set; }
		#endregion
	}
}
