/*
 * Template base for jobs: the public Run only forwards to the subclass's RunBase.
 */
namespace ZenmeDor
{
    public abstract class JobBase : IJob
    {
        #region Protected Members

        protected abstract void RunBase();

        #endregion Protected Members

        #region IJob Members

        public void Run()
        {
            RunBase();
        }

        #endregion IJob Members
    }
}
