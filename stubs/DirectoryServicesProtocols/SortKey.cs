// Stand-in for System.DirectoryServices.Protocols.SortKey: one key of a server-side sort (RFC 2891).
namespace System.DirectoryServices.Protocols
{
    /// <summary>
    /// An attribute to sort search results on, with the ordering rule and direction.
    /// </summary>
    public class SortKey
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SortKey"/> class.
        /// </summary>
        /// <param name="attributeName">The attribute to sort on.</param>
        /// <param name="matchingRule">The OID of the ordering rule, or <c>null</c> for the attribute's own.</param>
        /// <param name="reverseOrder"><c>true</c> to sort in descending order.</param>
        public SortKey(string attributeName, string matchingRule, bool reverseOrder)
        {
            if (attributeName == null)
            {
                throw new ArgumentNullException("attributeName");
            }

            AttributeName = attributeName;
            MatchingRule = matchingRule;
            ReverseOrder = reverseOrder;
        }

        internal string AttributeName { get; private set; }

        internal string MatchingRule { get; private set; }

        internal bool ReverseOrder { get; private set; }
    }
}
