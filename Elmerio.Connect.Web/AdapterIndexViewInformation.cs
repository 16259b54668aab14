/*
 * Holds the adapter groups listed on an index view and the identifier of the selected group, if
 * one is selected.
 */
using System;
using System.Collections.Generic;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    public class AdapterIndexViewInformation
    {
        public IEnumerable<AdapterGroup> AdapterGroups { get; set; }

        public Guid? SelectedGroup { get; set; }
    }
}
