/*
 * Never due and always reports expired, without using TimingBase.
 */
namespace ZenmeDor
{
    public class NeverTiming : ITiming
    {
        public bool TimingExpired { get { return true; } }

        public bool CheckDue()
        {
            return false;
        }
    }
}
