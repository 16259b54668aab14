using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>The clock settings of a timing: whether it runs on local time.</summary>
    public class TimingContext
    {
        /// <summary>Creates a context on UTC.</summary>
        public TimingContext()
            : this(false)
        {
        }

        /// <summary>Creates the context.</summary>
        public TimingContext(bool useLocalTime)
        {
            UseLocalTime = useLocalTime;
        }

        /// <summary>Whether the timing runs on local time.</summary>
        public bool UseLocalTime { get; private set; }
    }

    /// <summary>A timing that falls due every time span, with its own id, in the given context.</summary>
    public class RecurringTimespanTiming : ZenmeDor.Extension.RecurringTimespanTiming
    {
        /// <summary>Creates the timing.</summary>
        public RecurringTimespanTiming(TimeSpan timeSpan, TimingContext context)
            : base(Guid.NewGuid(), timeSpan, context != null && context.UseLocalTime)
        {
        }
    }
}
