/*
 * Provides an IDisposable whose Dispose does nothing.
 */
using System;

namespace ZenmeDor.Collections
{
    public class Disposable : IDisposable
    {
        public void Dispose()
        {
        }
    }
}
