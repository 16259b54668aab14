namespace ZenmeDor.IO
{
    /// <summary>
    /// The kind of an attribute change in a modify record.
    /// </summary>
    public enum LDIFModSpecType
    {
        /// <summary>Adds values.</summary>
        Add,

        /// <summary>Deletes values, or the attribute.</summary>
        Delete,

        /// <summary>Replaces the values.</summary>
        Replace,
    }
}
