/*
 * Decorates an enumerator so that any exception thrown by MoveNext, Current or Reset is reported
 * to a callback and then rethrown unchanged. The wrapper holds only the inner enumerator and the
 * callback, and it forwards every call to the inner enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZenmeDor
{
    public class ActionOnExceptionEnumerator<T> : IEnumerator<T>
    {
        private readonly IEnumerator<T> _Enumerator;
        private readonly Action<Exception> _ExceptionAction;

        public ActionOnExceptionEnumerator(IEnumerator<T> enumerator, Action<Exception> exceptionAction)
        {
            if (enumerator == null)
            {
                throw new ArgumentNullException("enumerator");
            }

            if (exceptionAction == null)
            {
                throw new ArgumentNullException("exceptionAction");
            }
            _Enumerator = enumerator;
            _ExceptionAction = exceptionAction;
        }

        #region IEnumerator<T> Members

        public T Current
        {
            get
            {
                try
                {
                    return _Enumerator.Current;
                }
                catch (Exception e)
                {
                    _ExceptionAction(e);
                    // throw; rethrows the same exception with its original stack trace. The
                    // callback observes the failure without swallowing it, and the caller still
                    // sees the exception.
                    throw;
                }
            }
        }


        /// <summary>
        /// Dispose is not wrapped, so an exception from the inner enumerator's Dispose reaches the
        /// caller without the callback running.
        /// </summary>
        public void Dispose()
        {
            _Enumerator.Dispose();
        }


        public bool MoveNext()
        {
            try
            {
                return _Enumerator.MoveNext();
            }
            catch (Exception e)
            {
                _ExceptionAction(e);
                throw;
            }
        }

        public void Reset()
        {
            try
            {
                _Enumerator.Reset();
            }
            catch (Exception e)
            {
                _ExceptionAction(e);
                throw;
            }
        }

        #endregion

        #region IEnumerator Members

        /// <summary>
        /// The non-generic Current goes through the generic getter, so it gets the same callback
        /// handling.
        /// </summary>
        object IEnumerator.Current
        {
            get { return Current; }
        }

        #endregion
    }
}
