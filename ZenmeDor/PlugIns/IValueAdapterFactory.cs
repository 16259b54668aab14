namespace ZenmeDor
{
    /// <summary>
    /// This interface is a plug-in factory that creates value adapters.
    /// </summary>
    /// <typeparam name="TFactoryInfo">The type of the information used to create the adapter.</typeparam>
    /// <typeparam name="TAdapted">The type of the value the created adapter produces.</typeparam>
    /// <typeparam name="TBase">The type of the value the created adapter takes.</typeparam>
    public interface IValueAdapterFactory<in TFactoryInfo, TAdapted, TBase> :
        IPlugInFactory<IValueAdapter<TAdapted, TBase>, TFactoryInfo>
    {
    }
}
