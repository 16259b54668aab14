/*
 * Works like DecoratorBase, rejecting a null or default wrapped object, but is passed across
 * application domains by reference.
 */
using System;

namespace ZenmeDor
{
    public abstract class MarshalDecoratorBase<T> : MarshalByRefObject
    {
        private readonly T _Decorated;

        public MarshalDecoratorBase(T decorated)
        {
            if (Equals(decorated, default(T)))
            {
                throw new ArgumentNullException("decorated");
            }

            _Decorated = decorated;
        }

        protected T Decorated
        {
            get { return _Decorated; }
        }

        /// <summary>
        /// Returning null gives the remoted object an infinite lease, so it is not released while
        /// remote callers are idle.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
