/*
 * Exposes a page size and an opaque cookie as a Control, which can be sent with a search or read
 * back from a response. The page size and cookie live in fields, and each setter rebuilds the
 * wrapped Control from them, so the encoding members reflect the latest values. A received Control
 * is decoded once by the implicit conversion, which keeps that Control as it is rather than
 * re-encoding it. The encoding members all delegate to the wrapped Control.
 */
namespace Elmerio.Product.IdentityBroker
{
    using System.Text;

    public class PagedResultsControl : IControl
    {
        /// <summary>
        /// The cookie is opaque octets (slapd sends an entry id); ISO-8859-1 maps each octet to one character and
        /// back, so the cookie string returns to the server unchanged.
        /// </summary>
        private static readonly Encoding CookieEncoding = Encoding.GetEncoding(28591);

        private Asn1Tag _Tag;
        private int _PageSize;
        private string _Cookie;
        private Control _Control;

        private PagedResultsControl(Control control)
        {
            var parser = new Asn1ObjectFactory();
            // The control value must hold a sequence with the page size at index 0 and the cookie
            // at index 1; a value of another shape fails the casts here.
            var sequence = (Asn1Sequence)parser.CreateComponent(control.Value.ContentBytes);
            _PageSize = (int)(long)(Asn1Integer)sequence[0];
            _Cookie = CookieEncoding.GetString(((Asn1OctetString)sequence[1]).ContentBytes);
            _Control = control;
        }

        public PagedResultsControl(int pageSize, string cookie)
        {
            _PageSize = pageSize;
            _Cookie = cookie;
            UpdateControl();
        }

        /// <summary>
        /// An empty cookie encodes as a zero-length octet string, which asks for the first page.
        /// </summary>
        public PagedResultsControl(int pageSize)
            : this(pageSize, string.Empty)
        {
        }

        /// <summary>
        /// Converts a <see cref="Control"/> to a <see cref="PagedResultsControl"/>.
        /// </summary>
        public static implicit operator PagedResultsControl(Control control)
        {
            // A null control converts to null rather than throwing.
            return control == null ? null : new PagedResultsControl(control);
        }

        public int PageSize
        {
            get { return _PageSize; }
            set
            {
                _PageSize = value;
                UpdateControl();
            }
        }

        public string Cookie
        {
            get { return _Cookie; }
            set
            {
                _Cookie = value;
                UpdateControl();
            }
        }

        public Asn1Tag Tag
        {
            get { return _Tag; }
            set
            {
                _Tag = value;
                UpdateControl();
            }
        }

        public byte[] EncodedBytes { get { return _Control.EncodedBytes; } }

        public byte[] ContentBytes { get { return _Control.ContentBytes; } }

        public string ControlType { get { return _Control.ControlType; } }

        public Asn1OctetString Value { get { return _Control.Value; } }

        public string ObjectTypeName { get { return LdapResources.PagedResultsControlObjectTypeName; } }

        public override string ToString()
        {
            return _Control.ToString();
        }

        /// <summary>
        /// Builds a new Control from the current fields on every change; a null cookie makes
        /// GetBytes throw ArgumentNullException.
        /// </summary>
        private void UpdateControl()
        {
            _Control = new Control(
                    LdapResources.PagedResultsControlControlTypeOID,
                    false,
                    new Asn1Sequence(
                        (Asn1Integer)(long)_PageSize,
                        new Asn1OctetString(CookieEncoding.GetBytes(_Cookie))));
        }
    }
}
