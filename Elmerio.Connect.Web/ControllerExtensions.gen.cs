using System;
using System.Web.Mvc;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Provides extensions for helping to manage controller names.
  /// </summary>
  public static class ControllerExtensions
  {
    /// <summary>
    /// Returns the name of the controller from the specified type.
    /// </summary>
    /// <param name="controllerType">Type of the controller.</param>
    /// <returns></returns>
    public static string GetControllerName(this Type controllerType)
    {
      // Uses the MVC descriptor, which strips the "Controller" suffix, so UserController yields
      // "User".
      return new ReflectedControllerDescriptor(controllerType).ControllerName;
    }
  }
}
