using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Dictionary of Plug-In categories and their controller information.
  /// </summary>
  public static class PlugInControllers
  {
    /// <summary>
    /// Dictionary of Plug-In categories and their controller names.
    /// </summary>
    public static readonly IDictionary<string, IPlugInControllerInformation> Items = new Dictionary<string, IPlugInControllerInformation>();

    /// <summary>
    /// Registers the controller for an Plug-In factory with associated plugInControllerDescriptor.
    /// </summary>
    /// <param name="factoryName">The factory name.</param>
    /// <param name="plugInControllerInformation">The plugInControllerDescriptor.</param>
    public static void Register(string factoryName, IPlugInControllerInformation plugInControllerInformation)
    {
      // Dictionary.Add throws on a duplicate factory name; the information object is stored as
      // given.
      Items.Add(factoryName, plugInControllerInformation);
    }
  }
}
