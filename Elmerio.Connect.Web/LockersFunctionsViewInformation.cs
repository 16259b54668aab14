/*
 * Tells a lockers functions view whether it is scripted and which group, if any, is selected.
 */
using System;


namespace Elmerio.Connect.Web
{
    public class LockersFunctionsViewInformation
    {
        public bool IsScripted { get; set; }

        public Guid? SelectedGroup { get; set; }
    }

   
}
