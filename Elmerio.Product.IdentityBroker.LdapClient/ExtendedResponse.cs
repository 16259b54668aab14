using System;
using System.Linq;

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
        /// The name and value come after the fields of the result, but each is optional and a
        /// referral [3] may come before them, so they are found by their context tags [10] and [11],
        /// not by their positions.
        /// </summary>
        private const int NameTag = 10;
        private const int ValueTag = 11;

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
                    return (Asn1OctetString)this[this.ToList().FindIndex(item => item.Tag == Asn1Tag.Context(NameTag, false))];
                }
                catch (ArgumentOutOfRangeException oorexc)
                {
                    // A response without a name has no element tagged [10], so reading this
                    // property throws a descriptive error instead of returning null.
                    throw HandleOutOfRangeException("ResponseName", "ExtendedRequest", NameTag, oorexc);
                }
            });
            _ResponseValue = new Lazy<byte[]>(() =>
            {
                try
                {
                    // Only the content bytes are returned, so the caller gets the raw value
                    // without its tag and length.
                    return this[this.ToList().FindIndex(item => item.Tag == Asn1Tag.Context(ValueTag, false))].ContentBytes;
                }
                catch (ArgumentOutOfRangeException oorexc)
                {
                    throw HandleOutOfRangeException("ResponseValue", "ExtendedRequest", ValueTag, oorexc);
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
