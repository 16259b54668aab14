/*
 * Due on the first check only: that check returns true and marks the timing expired, so every
 * later check returns false.
 */
namespace ZenmeDor
{
    public class ImmediateTiming : TimingBase
    {
        protected override bool CheckTimingDueBase()
        {
            bool Result;

            if (this.TimingExpired)
                Result = false;
            else
            {
                Result = true;
                this.SetTimingExpired();
            }

            return Result;
        }
    }
}
