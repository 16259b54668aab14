/*
 * Holds the XML names shared by the adapters-response writer and its factory, keeping output and
 * parsing in step.
 */
using System.Xml.Linq;

namespace Elmerio.Product.EventBroker
{
    public static class IdentityBrokerAgentGetAdaptersResponseAttributes
    {
      public static readonly XName AdaptersElementName = (XName)"Adapters";
      public static readonly XName AdapterElementName = (XName)"Adapter";
      public static readonly XName IdAttributeName = (XName)"id";
      public static readonly XName NameAttributeName = (XName)"name";
    }
}
