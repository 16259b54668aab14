namespace Elmerio.Communicators
{
    using System;

    /// <summary>
    /// The settings of a MOSS 2007 list connector.
    /// </summary>
    public interface IMoss2007ListConnectorInformation
    {
        /// <summary>Gets the title of the list.</summary>
        string ListName { get; }

        /// <summary>Gets the shift applied to the stored change time when polling.</summary>
        TimeSpan PollingChangeTokenOffset { get; }
    }
}
