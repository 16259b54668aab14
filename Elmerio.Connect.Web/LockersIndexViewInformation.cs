/*
 * Carries the lockers that an index view lists.
 */
using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
    public class LockersIndexViewInformation
    {
        public IEnumerable<LockerViewInformation> Lockers { get; set; }
    }
}
