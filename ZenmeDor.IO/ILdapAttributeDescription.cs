namespace ZenmeDor.IO
{
    /// <summary>
    /// The attribute name of an attribute line.
    /// </summary>
    public interface ILdapAttributeDescription : ILDIFComponent
    {
        /// <summary>
        /// Gets the attribute name.
        /// </summary>
        string AttributeName { get; }
    }
}
