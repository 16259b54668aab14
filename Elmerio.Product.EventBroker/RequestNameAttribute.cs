/*
 * Attribute that fixes a request's operation name when it is constructed.
 */
using System;

namespace Elmerio.Product.EventBroker
{
    public class RequestNameAttribute : AgentOperationNameAttributeBase
    {
        private readonly string _Name;

        public RequestNameAttribute(string requestName)
        {
            // Null and empty names both throw ArgumentOutOfRangeException rather than
            // ArgumentNullException, so Name is never empty.
            if (String.IsNullOrEmpty(requestName))
            {
                throw new ArgumentOutOfRangeException("requestName");
            }

            _Name = requestName;
        }

        public override string Name
        {
            get { return _Name; }
        }
    }
}
