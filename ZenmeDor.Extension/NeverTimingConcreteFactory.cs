using System;

namespace ZenmeDor.Extension
{
    /// <summary>
    /// Timing Factory that builds a <see cref="NeverTiming"/>
    /// </summary>
    public class NeverTimingConcreteFactory : ITimingConcreteFactory
    {
        private readonly Guid _ID;

        /// <summary>
        /// Initializes a new instance of the <see cref="NeverTimingConcreteFactory"/> class.
        /// </summary>
        /// <param name="id">The hard-coded ID of this Timing</param>
        public NeverTimingConcreteFactory(Guid id)
        {
            _ID = id;
        }

        #region IPlugInFactory<ITiming,bool> Members
        /// <summary>
        /// Uses the supplied <see cref="bool"/> to create an instance of a <see cref="ITiming"/>.
        /// </summary>
        /// <param name="factoryInformation">The <see cref="bool"/> required to create a <see cref="ITiming"/>.</param>
        /// <returns>A component of type <see cref="ITiming"/></returns>
        public ITiming CreateComponent(bool factoryInformation)
        {
            // The bool argument is ignored; every call returns a new NeverTiming with the same
            // fixed id.
            return new NeverTiming(_ID);
        }
        #endregion
    }
}
