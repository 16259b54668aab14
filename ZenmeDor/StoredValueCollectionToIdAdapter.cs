using System;

namespace ZenmeDor
{
	public class StoredValueCollectionToIdAdapter : IValueAdapter<Guid, IStoredValueCollection>
	{
		#region Implementation of IValueAdapter<Guid,IStoredValueCollection>

		/// <summary>
		/// Transforms the specified source value.
		/// </summary>
		/// <param name="sourceValue">The source value.</param>
		/// <returns>
		/// The transformed value
		/// </returns>
		public Guid Transform(IStoredValueCollection sourceValue)
		{
			// A null source throws NullReferenceException, since it is dereferenced without a
			// check.
			return sourceValue.StoredValueCollectionId;
		}

		#endregion
	}

}
