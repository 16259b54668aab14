/*
 * Factory that ignores its information argument and returns a new identity adapter on every
 * CreateComponent call.
 */
namespace ZenmeDor
{
    public class
        PassThroughAdapterFactory<TFactoryInformation, TItem> :
            IValueAdapterFactory<TFactoryInformation, TItem, TItem>
    {
        public IValueAdapter<TItem, TItem> CreateComponent(
            TFactoryInformation factoryInformation)
        {
            return new PassThroughAdapter<TItem>();
        }
    }
}
