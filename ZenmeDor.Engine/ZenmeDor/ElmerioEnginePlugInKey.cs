namespace ZenmeDor
{
    /// <inheritdoc />
    /// <summary>
    /// </summary>
    public class ElmerioEnginePlugInKey : ElmerioEnginePlugInKeyBase<ElmerioEnginePlugInKey>
    {
        #region Public Properties
        /// <inheritdoc />
        /// <summary>
        /// </summary>
        public override string Name => "Elmerio Engine";
        #endregion Public Properties
    }
}
