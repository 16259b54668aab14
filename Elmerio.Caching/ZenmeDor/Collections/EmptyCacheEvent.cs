/*
 * Default cache event handler that lets every item be removed.
 */
namespace ZenmeDor.Collections
{
	public class EmptyCacheEvent<T>
		: ICacheEventHandler<T>
	{
		#region ICacheEventHandler Members

		public bool AllowItemRemoval( T item )
		{
			return true;
		}

		#endregion
	}
}
