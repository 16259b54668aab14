/*
 * Gives the licensing plug-in key the fixed name "Licensing", and the debugger steps over its
 * getter.
 */
using System.Diagnostics;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
  public class LicensingEnginePlugInKey : ElmerioEnginePlugInKeyBase<LicensingEnginePlugInKey>
  {
    public override string Name { [DebuggerStepThrough] get { return "Licensing"; } }
  }
}
