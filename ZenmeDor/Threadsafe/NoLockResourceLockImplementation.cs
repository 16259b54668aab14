/*
 * Implements IReaderWriterLock with methods that do nothing, so every acquire and release returns
 * at once without synchronizing. The private constructor keeps other code from creating instances.
 */
namespace ZenmeDor.Threadsafe
{
   public class NoLockResourceLockImplementation :
      SingleTypeSingletonBase<NoLockResourceLockImplementation>,
      IReaderWriterLock
   {
      #region Ctor

      private NoLockResourceLockImplementation()
      {
      }
      #endregion

      #region IReaderWriterLock Members

      public void AcquireReaderLock()
      {
      }

      public void ReleaseReaderLock()
      {
      }

      public void AcquireWriterLock()
      {
      }

      public void ReleaseWriterLock()
      {
      }

      #endregion
   }
}
