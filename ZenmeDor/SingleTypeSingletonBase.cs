/*
 * Singleton base for when the exposed type and the created type are the same.
 */
namespace ZenmeDor
{
    public abstract class SingleTypeSingletonBase<TType> : SingletonBase<TType, TType>
    {
    }
}
