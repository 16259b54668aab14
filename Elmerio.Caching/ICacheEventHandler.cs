namespace ZenmeDor.Collections
{
	/// <summary>
	/// Receives the events of a cache.
	/// </summary>
	/// <typeparam name="T">The type of the cached values.</typeparam>
	public interface ICacheEventHandler<in T>
	{
		/// <summary>
		/// Decides whether an expired item may be removed from the cache.
		/// </summary>
		/// <param name="item">The expired value.</param>
		/// <returns><c>true</c> to remove the item; <c>false</c> to keep it.</returns>
		bool AllowItemRemoval( T item );
	}
}
