/*
 * Holds a shared check that stops an account from being migrated onto itself.
 */
using System;


using System.Diagnostics.CodeAnalysis;

using Elmerio.Communicators;
using ZenmeDor;
using ZenmeDor.Value;
using Elmerio.IdentityBroker.Entity.Schema;

namespace Elmerio.Product.IdentityBroker
{
  using Elmerio.Connectors;
  using ZenmeDor.IO;
  using ZenmeDor.Collections;

  public static class SharePointUtilities
  {
    public static void PreventSelfMigration(string oldAccountName, string newAccountName)
    {
      if (String.Equals(oldAccountName, newAccountName, StringComparison.InvariantCultureIgnoreCase))
      {
        throw new Exception(String.Format(SharePointResources.SelfMigrationExceptionMessageTemplate, Environment.NewLine, oldAccountName, newAccountName));
      }
    }
  }
}
