namespace Elmerio.Product.Plus
{
    /// <summary>
    /// An entity of a locker, as the locker entity searches name its type.
    /// </summary>
    public class LockerEntity : ILockerEntity
    {
    }
}
