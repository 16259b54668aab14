using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Dictionary of Gateway categories and their controller names.
  /// </summary>
  public static class GatewayControllers
  {
    /// <summary>
    /// Dictionary of Gateway categories and their controller names.
    /// </summary>
    public static readonly IDictionary<string, string> Items = new Dictionary<string, string>();

    /// <summary>
    /// Registers the controller for an Gateway factory.
    /// </summary>
    /// <param name="factoryName">The factory name.</param>
    /// <param name="controllerType">The controller type.</param>
    public static void Register(string factoryName, System.Type controllerType)
    {
      // Dictionary.Add throws on a duplicate factory name, so each gateway factory may register
      // once only.
      Items.Add(factoryName, controllerType.GetControllerName());
    }
  }
}
