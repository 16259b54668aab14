/*
 * Disposable check whose Check call returns a bool result.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public interface ICheckOperation : IDisposable
    {
        bool Check();
    }
}
