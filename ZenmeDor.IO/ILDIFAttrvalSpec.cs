namespace ZenmeDor.IO
{
    /// <summary>
    /// One attribute line: name and value.
    /// </summary>
    public interface ILDIFAttrvalSpec : ILDIFComponent
    {
        /// <summary>
        /// Gets the attribute name.
        /// </summary>
        ILdapAttributeDescription Description { get; }

        /// <summary>
        /// Gets the value.
        /// </summary>
        ILDIFValueSpec ValueSpec { get; }
    }
}
