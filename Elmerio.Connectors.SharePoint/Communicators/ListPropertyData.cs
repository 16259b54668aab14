namespace Elmerio.Communicators
{
    /// <summary>A list item field with its values.</summary>
    public class ListPropertyData : IListPropertyData
    {
        /// <inheritdoc />
        public string Name { get; set; }

        /// <inheritdoc />
        public bool MultiValued { get; set; }

        /// <inheritdoc />
        public bool IsValueChanged { get; set; }

        /// <inheritdoc />
        public IListValueData[] ValueData { get; set; }
    }
}
