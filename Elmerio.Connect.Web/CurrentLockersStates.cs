/*
 * Holds lockers, their statistics and a display cap, trimming the locker set to the first
 * LockersCount entries in enumeration order. A null count falls back to 10. Unlike the link
 * version, lockers are not filtered by any enabled flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Elmerio.Product.Plus;

namespace Elmerio.Connect.Web
{
    public class CurrentLockersStates
    {
        private const int DefaultSoftLimit = 10;
        private const int DefaultLimitIncrement = 10;

        public CurrentLockersStates(int? lockersCount, IDictionary<Guid, LockerRemotingInformation> lockers, IDictionary<Guid, ILockerStatistics> lockerStatistics)
        {
            LockersCount = lockersCount ?? DefaultSoftLimit;
            Lockers = lockers;
            LockerStatistics = lockerStatistics;
            // When the cap is not exceeded, LockersWithCount is the very dictionary passed in, so
            // changes to one show in the other.
            LockersWithCount = lockers.Count > LockersCount
                ? Lockers.Take(LockersCount).ToDictionary(item => item.Key, item => item.Value)
                : Lockers;
        }

        public int LockerIncrement => DefaultLimitIncrement;

        public int LockersCount { get; }

        public IDictionary<Guid, LockerRemotingInformation> Lockers { get; }

        public IDictionary<Guid, LockerRemotingInformation> LockersWithCount { get; }

        public IDictionary<Guid, ILockerStatistics> LockerStatistics { get; }
    }
}
