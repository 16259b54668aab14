/*
 * Defines what a license restriction must provide: a readable description, a short type name that
 * is written into the license XML and mapped back to a class on reading, XML serialization of its
 * own settings, and a validation call that reports failure by throwing.
 */
using System;
using System.Xml.Serialization;

namespace ZenmeDor
{
	/// <summary>
	/// Interface that defines methods for validating a license.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public interface ILicenseValidator<T> :
        IXmlSerializable
        where T : ElmerioLicenseBase<T>
	{
		/// <summary>
        /// Gets a description of the license validator.
        /// </summary>
        /// <value>The description.</value>
		string Description
        {
            get;
        }

        /// <summary>
        /// Gets the name of the validator type.
        /// </summary>
        /// <value>The name of the type.</value>
        string TypeName
        {
            // Must equal one of the literals in CreateValidatorFromTypeName, or a license written
            // with this validator cannot be read back.
            get;
        }

        /// <summary>
		/// Validates a license. This method should throw an exception if the license has expired.
		/// </summary>
		/// <param name="license"></param>
		/// <param name="type"></param>
		/// <param name="instance"></param>
        void ValidateLicense(T license, Type type, object instance);
	}
}
