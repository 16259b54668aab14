namespace Elmerio.Connect.Web
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Web.Mvc;
    using Elmerio.Connect.Web.Client;
    using Elmerio.Product.IdentityBroker;
    using ZenmeDor;
    using ZenmeDor.Web;
    using ValueType = ZenmeDor.ValueType;

    /// <summary>
    /// Which transformation a type-specific transformation form edits.
    /// </summary>
    public class EditTransformationInformation
    {
        /// <summary>Gets or sets the adapter id.</summary>
        public Guid AdapterId { get; set; }

        /// <summary>Gets or sets the transformation id.</summary>
        public Guid TransformationId { get; set; }
    }
}
