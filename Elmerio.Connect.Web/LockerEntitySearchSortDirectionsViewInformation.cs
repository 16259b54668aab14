/*
 * Holds string-keyed sort directions for entity searches in one partition, using the Web Forms
 * SortDirection enum.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;

namespace Elmerio.Connect.Web
{
	public class LockerEntitySearchSortDirectionsViewInformation
	{
		public IDictionary<string, SortDirection> CurrentSortDirections { get; set; }
		public System.Guid PartitionId { get; set; }
	}
}
