/*
 * Holds the object a decorator wraps and exposes it to subclasses; the constructor rejects null
 * or, for a value type, its default value.
 */
using System;

namespace ZenmeDor
{
    public abstract class DecoratorBase<T>
    {
        private readonly T _Decorated;

        public DecoratorBase(T decorated)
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
    }
}
