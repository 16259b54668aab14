using System;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Reduced connector view holding name, comment, Id and schema.
    /// </summary>
    public class MinimumConnectorViewInformation
    {
        public string DisplayName { get; set; }

        public string Comment { get; set; }

        public Guid Id { get; set; }

        public EntitySchemaViewInformation Schema { get; set; }
    }
}
