/*
 * Identity adapter that returns whatever value it is given, unchanged.
 */
namespace ZenmeDor
{
    public class PassThroughAdapter<T> : IValueAdapter<T, T>
    {
        public T Transform(T baseValue)
        {
            return baseValue;
        }
    }
}
