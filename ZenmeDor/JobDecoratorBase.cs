/*
 * Base for jobs that wrap another job; subclasses define Run and reach the wrapped job through
 * Job.
 */
namespace ZenmeDor
{
    public abstract class JobDecoratorBase : IJob
    {
        private readonly IJob _Job;

        protected JobDecoratorBase(IJob job)
        {
            _Job = job;
        }

        protected IJob Job
        {
            get
            {
                return _Job;
            }
        }

        public abstract void Run();
    }
}
