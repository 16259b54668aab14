/*
 * Represents an LDAP add request, keeping its attributes in a case-insensitive dictionary. It
 * becomes a password-setting request when it carries userPassword and the engine's adapter for the
 * DN already holds an entry with that DN.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker.Rfc2251
{
    /// <summary>AddRequest [APPLICATION 8].</summary>
    public class RfcAddRequest : RfcRequestBase, IRfcAddRequest
    {
        /// <summary>The attribute that carries a password (RFC 2256).</summary>
        public const string UserPasswordAttribute = Rfc2256.Rfc2256AttributeTypes.UserPassword;

        /// <summary>Creates the request.</summary>
        public RfcAddRequest(string entry, IDictionary<string, IEnumerable<byte[]>> attributes, IAdapterEngine adapterEngine)
            : base(LogicalRequestType.Add, entry)
        {
            // The case-insensitive copy lets lookups such as userPassword ignore case. The copy
            // throws ArgumentException if the source has two keys that differ only by case.
            AttributesDictionary = new Dictionary<string, IEnumerable<byte[]>>(attributes, StringComparer.InvariantCultureIgnoreCase);
            // An add that carries userPassword for an entry that already exists sets its password.
            if (AttributesDictionary.ContainsKey(UserPasswordAttribute) && RequestDN != null && adapterEngine != null && EntryExists(adapterEngine, RequestDN))
            {
                RequestType = LogicalRequestType.AddSetPassword;
            }
        }

        /// <inheritdoc />
        public IDictionary<string, IEnumerable<byte[]>> AttributesDictionary { get; private set; }

        /// <summary>
        /// Finds the adapter for the DN and scans its entities until one's DN equals the request
        /// DN, ignoring case. If there is no adapter, the result is false.
        /// </summary>
        private static bool EntryExists(IAdapterEngine adapterEngine, DistinguishedName dn)
        {
            var adapter = RequestHandlers.Handlers.RequestHandlerAdapterEngineExtentions.AdapterByDn(adapterEngine, dn);
            return adapter != null && adapter.Adapter.GetContext().GetEntities().Any(entity => string.Equals((string)entity.DN, (string)dn, StringComparison.InvariantCultureIgnoreCase));
        }
    }
}
