using System;
using System.ComponentModel;

namespace ZenmeDor
{
	/// <summary>
	/// An exception that is thrown when a license validity test fails.
	/// </summary>
	[Serializable]
	public class ElmerioLicenseException : LicenseException
	{
		/// <summary>
		/// Initialises a new instance of the <see cref="ElmerioLicenseException" /> class.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <param name="instance">The instance.</param>
		/// <param name="message">The message.</param>
		public ElmerioLicenseException(Type type, object instance, string message)
			: base(type, instance, message)
		{
		}
	}
}
