namespace ZenmeDor.Extension
{
    using System;
    using System.Collections.Generic;
    using System.Xml.Linq;

    /// <summary>
    /// This interface is the status of a timing as shown to a client.
    /// </summary>
    public interface ITimingStatus
    {
        /// <summary>
        /// This property returns the time of the next run.
        /// </summary>
        DateTime NextRun
        {
            get;
        }

        /// <summary>
        /// This property returns the time left until the next run.
        /// </summary>
        TimeSpan TimeToNextRun
        {
            get;
        }

        /// <summary>
        /// This property returns whether the work is running.
        /// </summary>
        bool Running
        {
            get;
        }
    }

    /// <summary>
    /// This interface writes a timing of one type to XML.
    /// </summary>
    /// <typeparam name="T">The type of timing the adapter writes.</typeparam>
    public interface ITimingToXmlAdapter<out T> : IValueAdapter<XElement, ITiming>
        where T : ITiming
    {
    }

    /// <summary>
    /// This interface is a dictionary of timings by their keys, that is also a collection of timings.
    /// </summary>
    public interface ITimingDictionary : IDictionary<Guid, ITiming>, ICollection<ITiming>
    {
    }

    /// <summary>
    /// This interface creates a timing of a fixed kind.
    /// </summary>
    public interface ITimingConcreteFactory : IPlugInFactory<ITiming, bool>
    {
    }
}
