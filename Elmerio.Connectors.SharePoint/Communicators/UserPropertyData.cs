namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using Elmerio.Communicators.UserProfileChangeService;
    using Elmerio.Communicators.UserProfileService;

    /// <summary>A user profile property with its values.</summary>
    public class UserPropertyData : IPropertyData
    {
        /// <inheritdoc />
        public string Name { get; set; }

        /// <inheritdoc />
        public IValueData[] ValueData { get; set; }

        /// <inheritdoc />
        public bool IsValueChanged { get; set; }
    }
}
