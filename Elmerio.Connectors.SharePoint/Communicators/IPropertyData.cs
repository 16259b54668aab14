namespace Elmerio.Communicators
{
    /// <summary>
    /// A user profile property with its values.
    /// </summary>
    public interface IPropertyData
    {
        /// <summary>Gets or sets the property name.</summary>
        string Name { get; set; }

        /// <summary>Gets or sets the values.</summary>
        IValueData[] ValueData { get; set; }

        /// <summary>Gets or sets a value indicating whether the values are to be written.</summary>
        bool IsValueChanged { get; set; }
    }
}
