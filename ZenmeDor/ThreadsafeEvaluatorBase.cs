/*
 * Runs a subclass's Evaluate on its own new thread once Start is called; Finished reports whether
 * that thread has stopped.
 */
using System.Threading;

namespace ZenmeDor
{
    public abstract class ThreadsafeEvaluatorBase
    {
        private readonly Thread _EvaluatorThread;

        protected ThreadsafeEvaluatorBase()
        {
            _EvaluatorThread = new Thread(EvaluatorStart);
        }

        public bool Finished
        {
            // Also true before Start, since an unstarted thread is not alive.
            get { return !_EvaluatorThread.IsAlive; }
        }

        protected abstract void Evaluate();

        public void Start()
        {
            _EvaluatorThread.Start();
        }

        private void EvaluatorStart()
        {
            Evaluate();
        }
    }
}
