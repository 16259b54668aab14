/*
 * Turns an account name, optionally prefixed by a schema and a colon, into a DistinguishedName.
 * Transform splits off the schema at the first colon and parses the rest into user and domain. It
 * then adds the user as CN, the domain as DC and the schema as OU, in that order, through
 * AddComponent, which drops null or empty values.
 */
using System;
using System.Collections.Generic;
using ZenmeDor;

namespace Elmerio.Connectors
{
  public class AccountNameToDistinguishedNameAdapter : IValueAdapter<DistinguishedName, string>
  {
    private const string SchemaSeperatorSourceString = ":";
    private static readonly char[] SchemaSeparator = SchemaSeperatorSourceString.ToCharArray();

    public DistinguishedName Transform( string sourceValue )
    {
      if ( sourceValue == null )
        throw new ArgumentNullException( "sourceValue" );

      // The count of 2 splits only at the first colon, so "a:b:c" yields schema "a" and account
      // "b:c".
      string[] split = sourceValue.Split( SchemaSeparator, 2 );

      String domainPlusUser;
      String schema = null;

      if ( split.Length == 1 )
      {
        domainPlusUser = sourceValue;
      }
      else
      {
        schema = split[ 0 ];
        domainPlusUser = split[ 1 ];
      }

      INetworkIdentity identity = NetworkIdentity.CreateFromAccountName( domainPlusUser );

      List<IDistinguishedNameComponent> components = new List<IDistinguishedNameComponent>();

      AddComponent( components, DNAttributeType.CommonName, identity.User );
      AddComponent( components, DNAttributeType.DomainComponent, identity.Domain );
      // With no colon the schema stays null, so the result has no OU component.
      AddComponent( components, DNAttributeType.OrganizationalUnit, schema );

      DistinguishedName targetValue = new DistinguishedName( components.ToArray() );

      return targetValue;
    }

    private static void AddComponent( ICollection<IDistinguishedNameComponent> components, DNAttributeType dnAttributeType, string attributeValue )
    {
      if ( components == null )
        throw new ArgumentNullException( "components" );

      if ( !String.IsNullOrEmpty( attributeValue ) )
      {
        DistinguishedNameComponent component = new DistinguishedNameComponent( dnAttributeType, attributeValue );
        components.Add( component );
      }
    }
  }
}
