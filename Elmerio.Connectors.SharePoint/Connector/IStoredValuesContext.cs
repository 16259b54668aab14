namespace ZenmeDor.StoredValues
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// The stored value collections of the Identity Broker, as one unit of work.
    /// </summary>
    public interface IStoredValuesContext : IDisposable
    {
        /// <summary>Gets the collections.</summary>
        IEnumerable<IStoredValueCollection> StoredValues { get; }

        /// <summary>Saves the changes made to the collections.</summary>
        void SubmitChanges();
    }
}
