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

    /// <summary>A list item field with its values.</summary>
    public class ListPropertyData : IListPropertyData
    {
        /// <inheritdoc />
        public string Name { get; set; }

        /// <inheritdoc />
        public bool MultiValued { get; set; }

        /// <inheritdoc />
        public bool IsValueChanged { get; set; }

        /// <inheritdoc />
        public IListValueData[] ValueData { get; set; }
    }
}
