using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Represents an LDAP SearchRequest TLV
    /// </summary>
    public class SearchRequest : Asn1Sequence, ILdapRequestObject
    {
        /// <summary>
        /// Defined constructor tag.
        /// </summary>
        public static readonly Asn1Tag DefinedTag = Asn1Tag.Application(3, true);

        /// <summary>
        /// Low-level deserialization constructor.
        /// </summary>
        /// <param name="contents"></param>
        public SearchRequest(byte[] contents) : base(DefinedTag, contents) => Init();

        /// <summary>
        /// Full-specified constructor
        /// </summary>
        /// <param name="dn"></param>
        /// <param name="scope"></param>
        /// <param name="dereferenceAlias"></param>
        /// <param name="sizeLimit"></param>
        /// <param name="timeLimit"></param>
        /// <param name="typesOnly"></param>
        /// <param name="filter"></param>
        /// <param name="attributes"></param>
        private SearchRequest(string dn, SearchScope scope, DereferenceAlias dereferenceAlias, int sizeLimit, int timeLimit, bool typesOnly, string filter, IEnumerable<string> attributes)
            : base(DefinedTag, dn, scope, dereferenceAlias, sizeLimit, timeLimit, typesOnly, LdapFilterFactory.FromString(filter),
                  new Asn1Sequence(attributes.Select(attr => (Asn1OctetString)attr)))
        {
            // Controls start empty for requests built in code; callers add to this list before
            // sending.
            Controls = new List<IControl>();
            Init();
        }

        /// <summary>
        /// Filter and attributes constructor.  This version uses default values for the remaing
        /// parameters.
        /// </summary>
        /// <param name="dn"></param>
        /// <param name="filter"></param>
        /// <param name="scope"></param>
        /// <param name="attributes"></param>
        public SearchRequest(string dn, string filter, SearchScope scope, params string[] attributes)
            : this(dn, scope, DereferenceAlias.Never, 0, 0, false, filter, attributes)
        {
            // The filter text is kept as given, because the encoded form built by
            // LdapFilterFactory is not turned back into a string.
            _Filter = filter;
        }

        /// <summary>
        /// Entry to search.
        /// </summary>
        public string DN { get { return _DN.Value; } }
        private Lazy<string> _DN;

        /// <summary>
        /// Filter designating the entries of interest.
        /// </summary>
        public string Filter { get { return _Filter; } }
        private readonly string _Filter;

        /// <summary>
        /// Sends this request, awaits the response responses, and builds a SearchResponse
        /// object when finished.  Implicit in this method is the assumption that the server
        /// sends a stream of responses, one or more containing the results of the search and
        /// the final completing the response to this request.  The response types of the
        /// resulting stream are then packaged into a SearchResponse object.
        /// </summary>
        /// <param name="send"></param>
        /// <param name="recv"></param>
        /// <returns></returns>
        public ILdapResult Send(Func<ILdapRequestObject, int> send, Func<int, LdapMessage> recv)
        {
            // The message id returned by send is the key recv uses to pick out responses to this
            // request on a shared connection.
            var messageId = send(this);
            var responses = new List<IAsn1Object>();
            // Loops until the server sends SearchResultDone; recv returning other operations keeps
            // the loop going, and the only other exit is an exception.
            for (; ; )
            {
                var response = recv(messageId);
                var operation = response.Operation;
                if (operation is SearchResultDone searchResultDone)
                {
                    // The collected operations are filtered lazily, so only SearchResultEntry
                    // items reach the response and other operations are skipped.
                    return new SearchResponse(searchResultDone, responses.OfType<SearchResultEntry>())
                    {
                        Controls = response.Controls.ToList()
                    };
                }
                // Controls on intermediate messages are not kept; only those on the final message
                // reach the response.
                responses.Add(operation);
            }
        }

        /// <summary>
        /// Asynchronous version of the <see cref="Send(Func{ILdapRequestObject, int}, Func{int, LdapMessage})"/>.
        /// </summary>
        /// <param name="sendAsync"></param>
        /// <param name="recvAsync"></param>
        /// <returns></returns>
        public async Task<ILdapResult> SendAsync(Func<ILdapRequestObject, Task<int>> sendAsync, Func<int, Task<LdapMessage>> recvAsync)
        {
            var messageId = await sendAsync(this);
            var responses = new List<IAsn1Object>();
            for (; ; )
            {
                var response = await recvAsync(messageId);
                var operation = response.Operation;
                // Same termination rule as the synchronous Send.
                if (operation is SearchResultDone done)
                {
                    return new SearchResponse(done, responses.OfType<SearchResultEntry>())
                    {
                        Controls = response.Controls.ToList()
                    };
                }
                responses.Add(operation);
            }
        }

        public IList<IControl> Controls { get; }

        /// <summary>
        /// Type name
        /// </summary>
        public override string ObjectTypeName => LdapResources.SearchRequestObjectTypeName;

        private void Init()
        {
            // The DN is decoded on first access; if element 0 is missing, the out-of-range error
            // is rethrown naming the field and index.
            _DN = new Lazy<string>(() =>
            {
                try
                {
                    return (Asn1OctetString)this[DNIndex];
                }
                catch (ArgumentOutOfRangeException e)
                {
                    throw HandleOutOfRangeException("DN", nameof(SearchRequest), DNIndex, e);
                }
            });
        }

        const int DNIndex = 0;
    }
}
