/*
 * Holds a decoded search request. Before the base constructor runs, it classifies the request from
 * the base DN and scope as a root DSE, schema, changelog or ordinary search.
 */
using System;
using Elmerio.Product.IdentityBroker.Filters;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>SearchRequest [APPLICATION 3].</summary>
    public class RfcSearchRequest : RfcRequestBase, IRfcSearchRequest
    {
        /// <summary>Creates the request.</summary>
        public RfcSearchRequest(string baseObject, RfcSearchScope scope, int derefAliases, int sizeLimit, int timeLimit, bool typesOnly, IFilter filter, RfcAttributeSelection attributes)
            : base(Classify(baseObject, scope), baseObject)
        {
            // The property replaces null with an empty string, but the base constructor received
            // the original value.
            BaseObject = baseObject ?? string.Empty;
            Scope = scope;
            DerefAliases = derefAliases;
            SizeLimit = sizeLimit;
            TimeLimit = timeLimit;
            TypesOnly = typesOnly;
            Filter = filter;
            Attributes = attributes;
        }

        /// <inheritdoc />
        public string BaseObject { get; private set; }

        /// <inheritdoc />
        public RfcSearchScope Scope { get; private set; }

        /// <summary>derefAliases.</summary>
        public int DerefAliases { get; private set; }

        /// <summary>The size limit; 0 is none.</summary>
        public int SizeLimit { get; private set; }

        /// <summary>The time limit in seconds; 0 is none.</summary>
        public int TimeLimit { get; private set; }

        /// <summary>typesOnly.</summary>
        public bool TypesOnly { get; private set; }

        /// <summary>The filter.</summary>
        public IFilter Filter { get; private set; }

        /// <summary>The attribute list.</summary>
        public RfcAttributeSelection Attributes { get; private set; }

        private static LogicalRequestType Classify(string baseObject, RfcSearchScope scope)
        {
            // Whitespace is trimmed first. An empty name counts as the root DSE only with
            // baseObject scope, so an empty base with subtree scope is a plain Search. The schema
            // and changelog names must match whole, ignoring case, in any scope: cn=schema
            // matches, but cn=schema,o=x does not.
            var name = (baseObject ?? string.Empty).Trim();
            if (name.Length == 0 && scope == RfcSearchScope.baseObject) return LogicalRequestType.RootDse;
            if (string.Equals(name, "cn=schema", StringComparison.OrdinalIgnoreCase)) return LogicalRequestType.Schema;
            if (string.Equals(name, "cn=changelog", StringComparison.OrdinalIgnoreCase)) return LogicalRequestType.Changelog;
            return LogicalRequestType.Search;
        }
    }
}
