/*
 * Orders Guid values through Guid.CompareTo, exposing that ordering as an IComparer<Guid>.
 */
namespace Elmerio.Product.EventBroker
{
	using System;
	using System.Collections.Generic;

	public class GuidComparer : IComparer<Guid>
	{

		#region IComparer<Guid> Members

		public int Compare(Guid x, Guid y)
		{
			return x.CompareTo(y);
		}

		#endregion

	}
}
