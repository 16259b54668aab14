/*
 * Declares read-only members that a plug-in controller supplies: four strings, a major flag, and a
 * boolean condition evaluated against an HtmlHelper.
 */
using ZenmeDor;
using System;

using System.Web.Mvc;

namespace Elmerio.Connect.Web
{
	public interface IPlugInControllerInformation
	{
		string ControllerName { get; }
		string DisplayActionName { get; }
		string LinkName { get; }
		string LinkDescription { get; }
		System.Boolean MajorPlugIn { get; }
		Func<HtmlHelper, bool> DisplayCondition { get; }
	}
}
