/*
 * Holds the state a links functions view reads: scripting and test-mode flags plus an optional
 * selected group.
 */
using System;

namespace Elmerio.Connect.Web
{
    public class LinksFunctionsViewInformation
    {
        public bool IsScripted { get; set; }

        public bool TestModeEnabled { get; set; }

        public Guid? SelectedGroup { get; set; }
    }
}
