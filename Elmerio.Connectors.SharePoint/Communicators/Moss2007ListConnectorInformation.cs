namespace Elmerio.Communicators
{
    using System;

    /// <summary>The settings of a MOSS 2007 list connector.</summary>
    public class Moss2007ListConnectorInformation : IMoss2007ListConnectorInformation
    {
        /// <summary>Initializes a new instance of the <see cref="Moss2007ListConnectorInformation"/> class.</summary>
        public Moss2007ListConnectorInformation(string listName, TimeSpan pollingChangeTokenOffset)
        {
            if (listName == null) throw new ArgumentNullException("listName");
            ListName = listName;
            PollingChangeTokenOffset = pollingChangeTokenOffset;
        }

        /// <inheritdoc />
        public string ListName { get; private set; }

        /// <inheritdoc />
        public TimeSpan PollingChangeTokenOffset { get; private set; }
    }
}
