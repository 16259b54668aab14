namespace ZenmeDor.StoredValues
{
    /// <summary>
    /// The key of the stored values engine plug-in.
    /// </summary>
    public class StoredValuesEnginePlugInKey : ElmerioEnginePlugInKeyBase<StoredValuesEnginePlugInKey>
    {
        /// <inheritdoc />
        public override string Name
        {
            get { return "Stored Values"; }
        }
    }
}
