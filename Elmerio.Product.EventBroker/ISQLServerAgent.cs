/*
 * SQL Server agent contract that adds a read-only connection string to IAgent.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public interface ISQLServerAgent : IAgent, IDisposable
    {
        string ConnectionString { get; }
    }
}
