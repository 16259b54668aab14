/*
 * Declares a contract for types that expose a read-only name.
 */
namespace Elmerio.Product.EventBroker
{
    public interface INamed
    {
        #region Public Properties

        string Name { get; }
        
        #endregion
    }
}
