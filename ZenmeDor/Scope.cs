/*
 * Base for disposable scopes that push values onto a per-thread stack while the scope lives, so
 * code on the same thread can read the active values through CurrentScope.
 */
using System;
using System.Collections.Generic;

namespace ZenmeDor
{
  public abstract class Scope<T> : IDisposable
  {
    /// <summary>
    /// ThreadStatic gives each thread its own stack. The stack is created lazily because a field
    /// initializer would run for only one thread.
    /// </summary>
    [ThreadStatic]
    private static IStack<T> _threadStack;

    /// <summary>
    /// Number of values this instance pushed. Dispose pops exactly that many, so nested scopes must
    /// be disposed in reverse order, on the thread that created them.
    /// </summary>
    private readonly Int32 _StackCount;

    protected Scope(T scopeValue)
      : this(new[] { scopeValue })
    {
    }

    protected Scope(IEnumerable<T> scopeValues)
    {
      if (scopeValues == null)
      {
        throw new ArgumentNullException("scopeValues");
      }

      if (_threadStack == null)
      {
        _threadStack = new GenericStack<T>();
      }

      _StackCount = 0;

      foreach (T item in scopeValues)
      {
        _threadStack.Push(item);
        _StackCount++;
      }
    }

    public static T[] CurrentScope
    {
      get
      {
        T[] variantArray;

        if (_threadStack == null)
        {
          // A thread that never opened a scope sees an empty array rather than null.
          variantArray = new T[] { };
        }
        else
        {
          variantArray = new T[_threadStack.Count];
          _threadStack.CopyTo(variantArray, 0);
        }

        return (variantArray);
      }
    }

    #region IDisposable Members

    public virtual void Dispose()
    {
      for (Int32 idx = 0; idx < _StackCount; idx++)
      {
        _threadStack.Pop();
      }
    }

    #endregion
  }
}
