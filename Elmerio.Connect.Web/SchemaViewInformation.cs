/*
 * Holds a schema view's type, its partition id and its rows of field data.
 */
using System;
using System.Collections.Generic;


namespace Elmerio.Connect.Web
{
    public class SchemaViewInformation
    {
        public SchemaViewInformationType SchemaType { get; set; }

		public System.Guid PartitionId { get; set; }

        public IEnumerable<SchemaRowViewInformation> Rows { get; set; }        
    }
}
