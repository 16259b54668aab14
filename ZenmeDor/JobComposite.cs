/*
 * A job list that runs as one job, passing its items and a run-each-job callback to
 * ZenmeDor.Visitor.
 */
namespace ZenmeDor
{
    public class JobComposite : JobCollection, IJobComposite
    {
        #region IJob Members

        public void Run()
        {
            ZenmeDor.Visitor.Visit(Items, (job) => job.Run());
        }

        #endregion
    }
}
