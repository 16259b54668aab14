/*
 * Refuses to migrate an account onto itself by throwing when both names match, ignoring case, e.g.
 * "DOM\Ann" and "dom\ann".
 */
using System;

using ZenmeDor;

namespace Elmerio.Connectors
{
  public static class SharePointUtilities
  {
    public static void PreventSelfMigration( string oldAccountName, string newAccountName )
    {
      // Two null names compare equal here and also throw.
      if ( string.Equals( oldAccountName, newAccountName, StringComparison.InvariantCultureIgnoreCase ) )
        throw new Exception( string.Format( SharePointResources.SelfMigrationExceptionMessageTemplate,
          Environment.NewLine, oldAccountName, newAccountName ) );
    }
  }
} // namespace Elmerio.Connectors
