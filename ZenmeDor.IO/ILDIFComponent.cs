namespace ZenmeDor.IO
{
    using System.IO;

    /// <summary>
    /// A piece of an LDIF file (RFC 2849) that writes itself.
    /// </summary>
    public interface ILDIFComponent
    {
        /// <summary>
        /// Writes the LDIF text of this piece.
        /// </summary>
        void WriteComponent(TextWriter writer);
    }
}
