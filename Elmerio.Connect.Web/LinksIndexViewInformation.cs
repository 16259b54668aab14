/*
 * Pairs a test-mode flag with the sequence of links an index view lists.
 */
using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
    public class LinksIndexViewInformation
    {
        public bool TestModeEnabled { get; set; }

        public IEnumerable<LinkViewInformation> Links { get; set; }
    }
}
