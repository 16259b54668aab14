namespace Elmerio.Product.EventBroker
{
	/// <summary>
    /// Represents the states of the license.
    /// </summary>
    public enum LicenseStatus
    {
        /// <summary>
        /// Serialized by member name in data contracts, so renaming a member breaks existing
        /// clients.
        /// </summary>
        ValidLicense,
        InvalidLicense,
        PreregistrationLicense,
        LicenseExpired
    }
}
