/*
 * Forwards checks to the wrapped timing until a fixed expiry time. From then on it reports not due
 * and expired.
 */
using System;

namespace ZenmeDor
{
    public class ExpiryTimingDecorator : TimingDecoratorBase, ITiming
    {
        DateTime _ExpiryTimeStamp;
        bool _IsTimingExpired;

        public ExpiryTimingDecorator(DateTime expiryTimeStamp, ITiming timing)
            : base(timing)
        {
            this._ExpiryTimeStamp = expiryTimeStamp;
            this._IsTimingExpired = false;
        }

        public override bool TimingExpired
        {
            get
            {
                bool Result;

                // The flag is set only inside CheckDue. After the expiry time has passed, this
                // still reports the inner timing's state until CheckDue has been called once.
                if (_IsTimingExpired)
                    Result = true;
                else Result = base.TimingExpired;

                return Result;
            }
        }

        public override bool CheckDue()
        {
            bool Result;

            if (_IsTimingExpired)
                Result = false;
            else if (CurrentTime >= this._ExpiryTimeStamp)
            {
                Result = false;
                _IsTimingExpired = true;
            }
            else Result = base.CheckDue();

            return Result;
        }
    }
}
