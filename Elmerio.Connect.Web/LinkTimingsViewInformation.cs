/*
 * Holds the enabled state of a single link, identified by its Guid.
 */
using System;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public class LinkTimingsViewInformation
    {
        public Guid LinkId { get; set; }
        public bool Enabled { get; set; }
    }
}
