namespace Elmerio.Communicators
{
    /// <summary>
    /// One value of a user profile property.
    /// </summary>
    public interface IValueData
    {
        /// <summary>Gets or sets the value.</summary>
        object Value { get; set; }
    }
}
