namespace Elmerio.Communicators
{
    /// <summary>
    /// One value of a list item field.
    /// </summary>
    public interface IListValueData
    {
        /// <summary>Gets or sets the value.</summary>
        object Value { get; set; }
    }
}
