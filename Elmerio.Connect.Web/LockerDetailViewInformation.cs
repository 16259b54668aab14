/*
 * Groups what a locker detail view shows: the locker itself, its schema, its links and its
 * statistics from the Plus product.
 */
using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
    public class LockerDetailViewInformation
    {
       
        public LockerViewInformation LockerDetails { get; set; }

        public SchemaViewInformation SchemaDetails { get; set; }

        public IEnumerable<LinkViewInformation> Links { get; set; }

        public Product.Plus.ILockerStatistics LockerStatistics { get; set; }

       
    }
}
