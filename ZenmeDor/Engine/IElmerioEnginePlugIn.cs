namespace ZenmeDor
{
    using System;

    /// <summary>
    /// This interface is a plug-in hosted by the Elmerio engine, which initializes, starts, stops
    /// and disposes of it.
    /// </summary>
    public interface IElmerioEnginePlugIn : IDisposable
    {
        /// <summary>
        /// This method initializes the plug-in once every plug-in has been created.
        /// </summary>
        void Initialize();

        /// <summary>
        /// This method starts the plug-in.
        /// </summary>
        void Start();

        /// <summary>
        /// This method stops the plug-in.
        /// </summary>
        void Stop();
    }
}
