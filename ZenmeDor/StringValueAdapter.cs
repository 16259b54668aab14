/*
 * Adapts any value to a string through the value's ToString.
 */
namespace ZenmeDor
{
    public class StringValueAdapter<T> : IValueAdapter<string, T>
    {
        public string Transform(T baseValue)
        {
            return baseValue.ToString();
        }
    }
}
