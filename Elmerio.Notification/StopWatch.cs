/*
 * Records the UTC time at construction; GetLapTime returns the time elapsed since then and never
 * stops or resets the watch.
 */
using System;

namespace Elmerio.Notification
{
    public class StopWatch
    {
        private readonly DateTime _StartTime;

        public StopWatch()
        {
            _StartTime = DateTime.UtcNow;
        }

        public TimeSpan GetLapTime()
        {
            TimeSpan lapTime = DateTime.UtcNow.Subtract(_StartTime);
            return lapTime;
        }
    }
}
