/*
 * Promotes group information to a full Group by giving it a freshly generated key.
 */
namespace Elmerio.Product.EventBroker
{
	using System;

	using ZenmeDor;

	public class GroupInformationToGroupFactory : IPlugInFactory<IGroup, IGroupInformation>
	{
		#region IPlugInFactory<IGroup, IGroupInformation> Members
		public IGroup CreateComponent(IGroupInformation factoryInformation)
		{
			if (factoryInformation == null)
			{
				throw new ArgumentNullException("factoryInformation");
			}
			// Guid.NewGuid runs on each call, so the same information passed twice creates groups
			// with different keys.
			return new Group(Guid.NewGuid(), factoryInformation.Name, factoryInformation.Comment, factoryInformation.ExclusionGroup);
		}
		#endregion IPlugInFactory<IGroup, IGroupInformation> Members
	}
}
