namespace Elmerio.Communicators
{
    /// <summary>A user profile property with its values.</summary>
    public class UserPropertyData : IPropertyData
    {
        /// <inheritdoc />
        public string Name { get; set; }

        /// <inheritdoc />
        public IValueData[] ValueData { get; set; }

        /// <inheritdoc />
        public bool IsValueChanged { get; set; }
    }
}
