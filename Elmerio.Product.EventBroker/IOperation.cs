/*
 * Disposable unit of work, run by one Execute call that returns nothing.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public interface IOperation : IDisposable
    {
        void Execute();
    }
}
