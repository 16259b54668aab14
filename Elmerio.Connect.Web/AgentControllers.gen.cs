using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Dictionary of Agent categories and their controller names.
  /// </summary>
  public static class AgentControllers
  {
    /// <summary>
    /// Dictionary of Agent categories and their controller names.
    /// </summary>
    public static readonly IDictionary<string, string> Items = new Dictionary<string, string>();

    /// <summary>
    /// Registers the controller for an Agent factory.
    /// </summary>
    /// <param name="factoryName">The factory name.</param>
    /// <param name="controllerType">The controller type.</param>
    public static void Register(string factoryName, System.Type controllerType)
    {
      // Dictionary.Add throws on a second registration of the same factory name, so each factory
      // registers exactly once.
      Items.Add(factoryName, controllerType.GetControllerName());
    }
  }
}
