namespace Elmerio.Communicators
{
    /// <summary>One value of a user profile property.</summary>
    public class UserValueData : IValueData
    {
        /// <inheritdoc />
        public object Value { get; set; }
    }
}
