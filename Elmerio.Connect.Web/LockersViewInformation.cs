/*
 * Wraps the sequence of lockers a view shows, with the same shape as LockersIndexViewInformation.
 */
using System.Collections.Generic;

using Elmerio.Product.IdentityBroker;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public class LockersViewInformation
    {
        public IEnumerable<LockerViewInformation> Lockers { get; set; }
    }
}
