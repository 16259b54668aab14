/*
 * Holds the fixed link details for one plug-in controller: the controller name taken from its
 * type, the action to show, the link text and description, and whether it is major. A replaceable
 * display condition defaults to always showing the link.
 */
using System;
using System.Web.Mvc;

namespace Elmerio.Connect.Web
{
  /// <summary>
  /// Holds information about plug-in.
  /// </summary>
  /// <seealso cref="IPlugInControllerInformation" />
  public class PlugInControllerInformation : IPlugInControllerInformation
  {
    private readonly string _ControllerName;
    private readonly string _DisplayActionName;
    private readonly string _LinkName;
    private readonly string _LinkDescription;
    /// <summary>
    /// False unless the caller passes true.
    /// </summary>
    private readonly bool _MajorPlugIn;

    public PlugInControllerInformation(System.Type controllerType, string displayActionName, string linkName, string linkDescription, bool majorPlugIn = false)
    {
      // All four reference arguments are required and are checked before any field is set.
      if (controllerType == null) throw new ArgumentNullException("controllerType");
      if (displayActionName == null) throw new ArgumentNullException("displayActionName");
      if (linkName == null) throw new ArgumentNullException("linkName");
      if (linkDescription == null) throw new ArgumentNullException("linkDescription");

      // The name comes from MVC's reflected controller descriptor, so a type HomeController yields
      // "Home".
      _ControllerName = controllerType.GetControllerName();
      _DisplayActionName = displayActionName;
      _LinkName = linkName;
      _LinkDescription = linkDescription;
      _MajorPlugIn = majorPlugIn;
    }

    public string ControllerName
    {
      get { return _ControllerName; }
    }

    public string DisplayActionName
    {
      get { return _DisplayActionName; }
    }

    public string LinkName
    {
      get { return _LinkName; }
    }

    public string LinkDescription
    {
      get { return _LinkDescription; }
    }

    public bool MajorPlugIn
    {
      get { return _MajorPlugIn; }
    }

    /// <summary>
    /// Callers may swap in their own predicate; the default accepts every helper.
    /// </summary>
    public Func<HtmlHelper, bool> DisplayCondition { get; set; } = DefaultCondition;

    private static bool DefaultCondition(HtmlHelper htmlHelper)
    {
      return true;
    }

  }
}
