namespace Elmerio.Communicators
{
    /// <summary>One value of a list item field.</summary>
    public class ListValueData : IListValueData
    {
        /// <inheritdoc />
        public object Value { get; set; }
    }
}
