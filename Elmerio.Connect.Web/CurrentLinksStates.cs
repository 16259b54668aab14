/*
 * Holds a link's enabled links, their statistics and a display cap for showing them a page at a
 * time. The constructor drops disabled links, then trims the enabled set to the first LinksCount
 * entries. A null count falls back to 10, and LinkIncrement is fixed at 10.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public class CurrentLinksStates
    {
        private const int DefaultSoftLimit = 10;
        private const int DefaultLimitIncrement = 10;

        public CurrentLinksStates(int? linksCount, IDictionary<Guid, ILinkCoreInformation> links, IDictionary<Guid, ILinkStatistics> linkStatistics)
        {
            LinksCount = linksCount ?? DefaultSoftLimit;
            LinkStatistics = linkStatistics;
            EnabledLinks = links
                .Where(item => item.Value.Enabled)
                .ToDictionary(item => item.Key, item => item.Value);
            // With 25 enabled links and no count, the cap is 10 and the first 10 in dictionary
            // enumeration order are kept. With 5 enabled links the same EnabledLinks dictionary is
            // reused, not copied.
            EnabledLinksWithCount = EnabledLinks.Count > LinksCount
                ? EnabledLinks.Take(LinksCount).ToDictionary(item => item.Key, item => item.Value)
                : EnabledLinks;
        }

        public int LinksCount { get; }

        public int LinkIncrement => DefaultLimitIncrement;

        public IDictionary<Guid, ILinkCoreInformation> EnabledLinks { get; }

        public IDictionary<Guid, ILinkCoreInformation> EnabledLinksWithCount { get; }

        public IDictionary<Guid, ILinkStatistics> LinkStatistics { get; }
    }
}
