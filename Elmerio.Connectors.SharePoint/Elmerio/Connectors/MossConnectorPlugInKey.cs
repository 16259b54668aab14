/*
 * Gives the SharePoint connector plug-in its fixed display name; the private constructor stops
 * outside creation, so callers use Instance.
 */
using ZenmeDor;

namespace Elmerio.Connectors
{
  public sealed class MossConnectorPlugInKey : ElmerioEnginePlugInKeyBase<MossConnectorPlugInKey>
  {
    private MossConnectorPlugInKey()
    {
    }

    public override string Name
    {
      get { return "Microsoft Office SharePoint Services connector"; }
    }
  }
} // namespace Elmerio.Connectors
