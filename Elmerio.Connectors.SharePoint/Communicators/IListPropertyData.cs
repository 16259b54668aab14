namespace Elmerio.Communicators
{
    /// <summary>
    /// A list item field with its values.
    /// </summary>
    public interface IListPropertyData
    {
        /// <summary>Gets or sets the field name.</summary>
        string Name { get; set; }

        /// <summary>Gets or sets a value indicating whether the field holds several values.</summary>
        bool MultiValued { get; set; }

        /// <summary>Gets or sets a value indicating whether the field is to be written.</summary>
        bool IsValueChanged { get; set; }

        /// <summary>Gets or sets the values, or null for none.</summary>
        IListValueData[] ValueData { get; set; }
    }
}
