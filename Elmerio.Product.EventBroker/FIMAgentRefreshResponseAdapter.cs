/*
 * Contributes no child elements when writing a refresh response; everything else is left to
 * AgentResponseAdapterBase.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
  public class FIMAgentRefreshResponseAdapter : AgentResponseAdapterBase<IFIMAgentRefreshResponse>
  {
    protected override IEnumerable<XElement> CreateChildElements(IFIMAgentRefreshResponse sourceValue)
    {
      return Enumerable.Empty<XElement>();
    }
  }
}
