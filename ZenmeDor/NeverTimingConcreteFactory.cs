/*
 * Returns a new NeverTiming on each call and ignores the bool argument.
 */
namespace ZenmeDor
{
    public class NeverTimingConcreteFactory : ITimingConcreteFactory
    {
        public ITiming CreateComponent(bool factoryInformation)
        {
            return new NeverTiming();
        }
    }
}
