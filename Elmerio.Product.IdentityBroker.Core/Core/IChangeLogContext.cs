using System;
using System.Linq;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>A view of the change log.</summary>
    public interface IChangeLogContext : IDisposable
    {
        /// <summary>The changes.</summary>
        IQueryable<IChangeLogItem> ChangeLogs { get; }

        /// <summary>The number of the last change.</summary>
        long LastChangeNumber();
    }
}
