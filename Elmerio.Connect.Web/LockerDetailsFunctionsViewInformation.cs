/*
 * Tells a locker details functions view the locker id and whether it is scripted.
 */
using System;

namespace Elmerio.Connect.Web
{
	public class LockerDetailsFunctionsViewInformation
	{
		public bool IsScripted { get; set; }

		public System.Guid LockerId
		{
			get; set;
		}
	}
}
