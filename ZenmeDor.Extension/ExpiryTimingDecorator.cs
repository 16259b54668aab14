using System;
using System.Text;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Timing decorator for Expiry
    /// </summary>
    public class ExpiryTimingDecorator : TimingDecoratorBase
    {
        private readonly DateTime _ExpiryTimeStamp;
        /// <summary>
        /// Once set, this is never cleared on this instance; a clone starts unexpired.
        /// </summary>
        private bool _IsTimingExpired;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpiryTimingDecorator"/> class.
        /// </summary>
        /// <param name="id">The ID of this Timing Decorator</param>
        /// <param name="expiryTimeStamp">The expiry time stamp.</param>
        /// <param name="timing">The Timing to decorate.</param>
        /// <param name="useLocalTime">Whether the local time should be used to determine expiry time.</param>
        public ExpiryTimingDecorator(Guid id, DateTime expiryTimeStamp, ITiming timing, bool useLocalTime)
            : base(id, timing, useLocalTime)
        {
            _ExpiryTimeStamp = expiryTimeStamp;
            _IsTimingExpired = false;
        }

        /// <summary>
        /// Displays the properties of the Timing instance.
        /// </summary>
        /// <returns>An <see cref="string"/> representing the Timing instance</returns>
        public override string DisplayValue()
        {
            var result = new StringBuilder();
            if (!TimingExpired)
            {
                // The expiry date and time of day are shown, with wording that depends on whether
                // expiry has been reached.
                result.AppendFormat(TimingResources.ExpiryTimingDecoratorExpiringDisplayValueTemplate, ExpiryTimeStamp, Timing.DisplayValue());
            }
            else
            {
                result.AppendFormat(TimingResources.ExpiryTimingDecoratorExpiredDisplayValueTemplate, ExpiryTimeStamp, Timing.DisplayValue());
            }
            return result.ToString();
        }

        /// <summary>
        /// Gets whether the Timing has expired.
        /// </summary>
        public override bool TimingExpired
        {
            get
            {
                // Expiry recorded here takes precedence over whatever the base reports.
                if (_IsTimingExpired)
                {
                    return true;
                }
                return base.TimingExpired;
            }
        }

        public override ITiming Clone()
        {
            // The clone starts unexpired even if this instance has expired, because the
            // constructor resets the flag.
            return new ExpiryTimingDecorator(Key, _ExpiryTimeStamp, Timing.Clone(), UseLocalTime);
        }

        /// <summary>
        /// Checks whether the timing has expired
        /// </summary>
        /// <returns>Whether the timing is due</returns>
        public override bool CheckDue()
        {
            // Once expired, the timing stays not due without consulting the inner timing again.
            if (_IsTimingExpired)
            {
                return false;
            }
            // Expiry is detected only inside CheckDue, so TimingExpired stays false until a check
            // runs at or after the expiry stamp.
            if (CurrentTime >= ExpiryTimeStamp)
            {
                _IsTimingExpired = true;
                return false;
            }
            return base.CheckDue();
        }

        /// <summary>
        /// Gets the next run for the Timing. Should only be called after <see cref="ITiming.CheckDue"/> returns true.
        /// </summary>
        /// <value>Value of type <see cref="DateTime"/></value>
        public override DateTime NextRun
        {
            get
            {
                // An expired timing reports DateTime.MaxValue so that it never looks due.
                return (!TimingExpired) ? Timing.NextRun : DateTime.MaxValue;
            }
        }

        /// <summary>
        /// Gets ExpiryTimeStamp
        /// </summary>
        /// <value>Value of type <see cref="DateTime"/></value>
        public DateTime ExpiryTimeStamp
        {
            get { return _ExpiryTimeStamp; }
        }
    }
}
