using System.Collections.Generic;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Dictionary of Transformation categories and their controller names.
  /// </summary>
  public static class TransformationControllers
  {
    /// <summary>
    /// Dictionary of Transformation categories and their controller names.
    /// </summary>
    public static readonly IDictionary<string, string> Items = new Dictionary<string, string>();

    /// <summary>
    /// Registers the controller for an Transformation factory.
    /// </summary>
    /// <param name="factoryName">The factory name.</param>
    /// <param name="controllerType">The controller type.</param>
    public static void Register(string factoryName, System.Type controllerType)
    {
      // Dictionary.Add throws on a duplicate factory name, so each transformation factory may
      // register once only.
      Items.Add(factoryName, controllerType.GetControllerName());
    }
  }
}
