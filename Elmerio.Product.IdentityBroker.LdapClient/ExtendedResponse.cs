using System;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Class for extended operation responses.
    /// </summary>
    public class ExtendedResponse : LdapResult
    {
        /// <summary>
        /// Application tag 24 marks an extended response, which extends the usual result fields.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(24, true);

        /// <summary>
        /// The name and value come after the three fields of the result, which take positions 0 to
        /// 2; if those shift, these indexes must shift with them.
        /// </summary>
        private const int NameIndex = 3;
        private const int ValueIndex = 4;

        private readonly Lazy<string> _ResponseName;
        private readonly Lazy<byte[]> _ResponseValue;

        protected ExtendedResponse(ExtendedResponse response)
            : this(response.ContentBytes)
        {
        }

        public ExtendedResponse(byte[] contents)
            : base(DefinedTag, contents)
        {
            // Decoding is deferred until first read, and a failure is thrown again on every later
            // read instead of being cached as a value.
            _ResponseName = new Lazy<string>(() =>
            {
                try
                {
                    return (Asn1OctetString)this[NameIndex];
                }
                catch (ArgumentOutOfRangeException oorexc)
                {
                    // A response without a name has no element at index 3, so reading this
                    // property throws a descriptive error instead of returning null.
                    throw HandleOutOfRangeException("ResponseName", "ExtendedRequest", NameIndex, oorexc);
                }
            });
            _ResponseValue = new Lazy<byte[]>(() =>
            {
                try
                {
                    // Only the content bytes are returned, so the caller gets the raw value
                    // without its tag and length.
                    return this[ValueIndex].ContentBytes;
                }
                catch (ArgumentOutOfRangeException oorexc)
                {
                    throw HandleOutOfRangeException("ResponseValue", "ExtendedRequest", ValueIndex, oorexc);
                }
            });
        }


        /// <summary>
        /// The response name - if any.
        /// </summary>
        public string ResponseName
        {
            get { return _ResponseName.Value; }
        }

        /// <summary>
        /// The response value - if any.
        /// </summary>
        public byte[] ResponseValue
        {
            get { return _ResponseValue.Value; }
        }

        public override string ObjectTypeName
		{
            get { return LdapResources.ExtendedResponseObjectTypeName; }
        }

    }
}
