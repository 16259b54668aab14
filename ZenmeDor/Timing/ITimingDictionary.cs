namespace ZenmeDor.Extension
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// This interface is a dictionary of timings by their keys, that is also a collection of timings.
    /// </summary>
    public interface ITimingDictionary : IDictionary<Guid, ITiming>, ICollection<ITiming>
    {
    }
}
