/*
 * Suppresses the wrapped timing on any date in a given set and defers to it on all other days.
 */
using System;
using System.Linq;

namespace ZenmeDor
{
    public class DatesExceptionTimingDecorator : TimingDecoratorBase
    {
        private readonly DateTime[] _DateTimeArray;

        public DatesExceptionTimingDecorator(DateTime[] dateTimeArray, ITiming timing)
            : base(timing)
        {
            if (dateTimeArray == null)
                throw new ArgumentNullException("dateTimeArray");

            _DateTimeArray = dateTimeArray;
        }

        public override bool CheckDue()
        {
            bool Result;

            // Only date parts are compared, so the times in the array are ignored, and the clock
            // is this decorator's UseLocalTime. On a matched day the inner CheckDue is skipped, so
            // an inner recurring timing does not advance.
            bool ExceptionCheck = _DateTimeArray.Any(dateTime => CurrentTime.Date == dateTime.Date);
            if (ExceptionCheck)
                Result = false;
            else
                Result = base.CheckDue();

            return Result;
        }
    }
}
