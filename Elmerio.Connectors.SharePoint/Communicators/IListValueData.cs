namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Xml.Linq;
    using Elmerio.Communicators.ListsService;
    using ZenmeDor;

    /// <summary>
    /// One value of a list item field.
    /// </summary>
    public interface IListValueData
    {
        /// <summary>Gets or sets the value.</summary>
        object Value { get; set; }
    }
}
