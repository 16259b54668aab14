/*
 * Wraps a sequence so that any exception raised while getting or walking its enumerator goes first
 * to a supplied callback and is then rethrown. GetEnumerator hands each new inner enumerator to
 * ActionOnExceptionEnumerator, which applies the same callback to MoveNext, Current and Reset.
 * Both constructor arguments are required.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace ZenmeDor
{
    public class ActionOnExceptionEnumerable<T> : IEnumerable<T>
    {
        private readonly IEnumerable<T> _Enumerable;
        private readonly Action<Exception> _ExceptionAction;

        public ActionOnExceptionEnumerable(IEnumerable<T> enumerable, Action<Exception> exceptionAction)
        {
            if (enumerable == null)
            {
                throw new ArgumentNullException("enumerable");
            }

            if (exceptionAction == null)
            {
                throw new ArgumentNullException("exceptionAction");
            }

            _Enumerable = enumerable;
            _ExceptionAction = exceptionAction;
        }

        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            // This covers the inner GetEnumerator call and the wrapper's constructor. If the inner
            // sequence returns a null enumerator, the resulting ArgumentNullException reaches the
            // callback before it propagates.
            try
            {
                return new ActionOnExceptionEnumerator<T>(_Enumerable.GetEnumerator(), _ExceptionAction);
            }
            catch (Exception e)
            {
                _ExceptionAction(e);
                throw;
            }
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        #endregion
    }
}
