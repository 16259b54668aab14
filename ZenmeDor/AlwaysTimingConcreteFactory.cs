/*
 * Builds a new AlwaysTiming on each call and ignores the bool argument.
 */
namespace ZenmeDor
{
    public class AlwaysTimingConcreteFactory : ITimingConcreteFactory
    {
        public ITiming CreateComponent(bool unused)
        {
            return new AlwaysTiming();
        }
    }
}
