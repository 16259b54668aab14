namespace Elmerio.Product.EventBroker
{
	using System;

	using ZenmeDor;

	/// <summary>
	/// Defines an <see cref="IValueAdapter{TTarget, TSource}"/> that converts a String
	/// type into an <see cref="Enum"/>.
	/// </summary>
	/// <typeparam name="T">The type of Enum to conver to.</typeparam>
	public class StringToEnumeratorAdapter<T> : IValueAdapter<Nullable<T>, String>
		where T : struct
	{
		#region Methods

		/// <summary>
		/// Converts the specified string into an <see cref="Enum"/>.
		/// </summary>
		/// <param name="sourceValue">The source value.</param>
		/// <returns></returns>
		public Nullable<T> Transform(String sourceValue)
		{
			Nullable<T> parsedEnum = null;

			// Null or empty input returns null with no parse attempted.
			if (!String.IsNullOrEmpty(sourceValue))
			{
				try
				{
					// Numeric strings parse too; for example "99" gives 99 even when undefined, so
					// the IsDefined check is what rejects them.
					Nullable<T> enumeratedValue = (Nullable<T>)Enum.Parse(typeof(T), sourceValue);

					// For flags values such as "A, B", IsDefined fails on the combination, so they
					// return null.
					if (Enum.IsDefined(typeof(T), enumeratedValue.Value))
					{
						parsedEnum = enumeratedValue;
					}
				}
				catch (ArgumentException)
				{
				}
			}

			return parsedEnum;
		}

		#endregion
	}
}
