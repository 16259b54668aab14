/*
 * Base contract for agents: a connection test plus disposal through IDisposable.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public interface IAgent : IDisposable
    {
        void TestConnection();
    }
}
