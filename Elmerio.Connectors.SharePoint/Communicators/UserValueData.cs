namespace Elmerio.Communicators
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using Elmerio.Communicators.UserProfileChangeService;
    using Elmerio.Communicators.UserProfileService;

    /// <summary>One value of a user profile property.</summary>
    public class UserValueData : IValueData
    {
        /// <inheritdoc />
        public object Value { get; set; }
    }
}
