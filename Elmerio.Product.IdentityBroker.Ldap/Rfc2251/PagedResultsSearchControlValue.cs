using System.IO;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>
    /// The value of the simple paged results control (RFC 2696): SEQUENCE { size INTEGER, cookie OCTET STRING }.
    /// </summary>
    public class PagedResultsSearchControlValue
    {
        /// <summary>Decodes the control value.</summary>
        public PagedResultsSearchControlValue(LBERDecoder decoder, Stream stream, int length)
        {
            var sequence = decoder.Decode(stream);
            var parts = sequence.Children;
            PageSize = parts[0].AsInt();
            Cookie = parts.Count > 1 ? parts[1].AsString() : string.Empty;
        }

        /// <summary>The requested page size.</summary>
        public int PageSize { get; private set; }

        /// <summary>The cookie as text.</summary>
        public string Cookie { get; private set; }
    }
}
