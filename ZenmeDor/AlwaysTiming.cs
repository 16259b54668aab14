/*
 * A timing that reports due on every check and never expires.
 */
namespace ZenmeDor
{
    public class AlwaysTiming : TimingBase
    {
        protected override bool CheckTimingDueBase()
        {
            return true;
        }
    }
}
