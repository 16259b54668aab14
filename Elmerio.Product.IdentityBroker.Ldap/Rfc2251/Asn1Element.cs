using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// A value already held as a decoded BER element; used when decoding requests.
    /// </summary>
    public class Asn1Element : Asn1Object
    {
        private readonly byte[] _Content;
        private List<Asn1Element> _Children;

        /// <summary>Creates the element.</summary>
        public Asn1Element(Asn1Identifier identifier, byte[] content)
            : base(identifier)
        {
            _Content = content;
        }

        /// <summary>The content octets.</summary>
        public byte[] Content
        {
            get { return _Content; }
        }

        /// <summary>The elements inside a constructed element.</summary>
        public IList<Asn1Element> Children
        {
            get
            {
                if (_Children == null)
                {
                    _Children = new List<Asn1Element>();
                    using (var stream = new MemoryStream(_Content))
                    {
                        var decoder = new LBERDecoder();
                        while (stream.Position < stream.Length) _Children.Add(decoder.Decode(stream));
                    }
                }
                return _Children;
            }
        }

        /// <summary>The content as UTF-8 text.</summary>
        public string AsString()
        {
            return Encoding.UTF8.GetString(_Content);
        }

        /// <summary>The content as an integer.</summary>
        public long AsLong()
        {
            return Asn1Numeric.DecodeContent(_Content);
        }

        /// <summary>The content as an int.</summary>
        public int AsInt()
        {
            return (int)AsLong();
        }

        /// <summary>The content as a boolean.</summary>
        public bool AsBoolean()
        {
            return _Content.Length > 0 && _Content[0] != 0;
        }

        /// <inheritdoc />
        public override byte[] GetContent(LBEREncoder encoder)
        {
            return _Content;
        }
    }
}
