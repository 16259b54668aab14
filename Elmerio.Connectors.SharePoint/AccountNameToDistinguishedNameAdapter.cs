/*
 * Turns an account string, optionally prefixed by a schema and a colon, into a distinguished name
 * made of user, domain and schema components. Transform splits off the schema at the first colon
 * and hands the rest to NetworkIdentity.CreateFromAccountName to separate user and domain. It
 * applies the configured case change to the domain only, then adds each non-empty part through
 * AddComponent in the fixed order user, domain, schema.
 */
using System;
using System.Collections.Generic;
using Elmerio.Communicators;
using ZenmeDor.IO;

namespace Elmerio.Product.IdentityBroker
{
    /// <summary>
    /// Converts an SAM Account Name into a Distinguished Name.
    /// </summary>
   public class AccountNameToDistinguishedNameAdapter : ZenmeDor.IValueAdapter<DistinguishedName, string>
   {
       /// <summary>
       /// The case change is stored once and read on every Transform; any value other than Lower or
       /// Upper leaves the domain's case as given.
       /// </summary>
       public AccountNameToDistinguishedNameAdapter(CaseChange domainNameCaseChange)
       {
           _DomainNameCaseChange = domainNameCaseChange;
       }

       public DistinguishedName Transform(string sourceValue)
       {
           if (sourceValue == null) throw new ArgumentNullException("sourceValue");
           // A count of 2 splits only at the first colon, so "claims:DOM:x" gives schema "claims"
           // and account "DOM:x"; input with no colon yields a single element and no schema.
           string[] schemaSeparated = sourceValue.Split(SchemaSeparator, 2);
               string accountName;
           string schema = null;
           if (schemaSeparated.Length == 1)
           {
               accountName = sourceValue;
           }
           else
           {
               schema = schemaSeparated[0];
               accountName = schemaSeparated[1];
           }
           // SAM stores names as samname@domain, i.e.:
           // <samname>[@<domain>]*
           // e.g. SamName, SamName@domain.com+child.domain.com
           var networkIdentity = NetworkIdentity.CreateFromAccountName(accountName);

           // If it was not able to split up a domain we'll just return any simple accountname as a standard Distinguished Name.
           var components = new List<IDistinguishedNameComponent>();
           string domain = networkIdentity.Domain;
           // The case change runs only for a non-empty domain, so a null domain never reaches
           // ToLowerInvariant or ToUpperInvariant.
           if (!string.IsNullOrEmpty(domain))
           {
               switch (_DomainNameCaseChange)
               {
                   case CaseChange.Lower:
                       domain = domain.ToLowerInvariant();
                       break;
                   case CaseChange.Upper:
                       domain = domain.ToUpperInvariant();
                       break;
               }
           }
           // The order of these calls sets the component order in the resulting name; null or
           // empty values add nothing, so a bare "bob" with no domain or schema yields a single
           // username component.
           AddComponent(components,DNAttributeType.Username,networkIdentity.User);
           AddComponent(components,DNAttributeType.DomainDnsName,domain);
           AddComponent(components, DNAttributeType.SchemaType, schema);

           var dn = new DistinguishedName(components.ToArray());
           return dn;
       }

       /// <summary>
       /// Appends a component only when the value is non-null and non-empty; a null collection
       /// throws ArgumentNullException even when the value would be skipped.
       /// </summary>
       private static void AddComponent(ICollection<IDistinguishedNameComponent> components, DNAttributeType dnAttributeType, string attributeValue)
       {
           if (components == null) throw new ArgumentNullException("components");
           if (!string.IsNullOrEmpty(attributeValue))
           {
               var component = new DistinguishedNameComponent(dnAttributeType, attributeValue);
               components.Add(component);
           }
       }
      

       /// <summary>
       /// Array form needed by the string.Split(char[], int) overload used in Transform.
       /// </summary>
       private static readonly char[] SchemaSeparator = new[] { ':' };
       private readonly CaseChange _DomainNameCaseChange;
   }
}
