namespace ZenmeDor
{
    /// <inheritdoc />
    /// <summary>
    /// </summary>
    public abstract class ElmerioEnginePlugInKeyBase<T> : PlugInKeyBase<T>, IElmerioEnginePlugInKey
        where T : ElmerioEnginePlugInKeyBase<T>
    {
        #region Public Properties
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public abstract string Name { get; }
        #endregion Public Properties
    }
}
