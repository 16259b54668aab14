/*
 * Attribute whose name is read once, in the constructor, from the RequestNameAttribute on the
 * supplied request type via GetAttributeName.
 */
using System;
using ZenmeDor;

namespace Elmerio.Product.EventBroker
{
    public class ResponseNameAttribute : AgentOperationNameAttributeBase
    {
        private readonly string _Name;

        public ResponseNameAttribute(Type requestType)
        {
            _Name = requestType.GetAttributeName<RequestNameAttribute>();
        }

        public override string Name
        {
            get { return _Name; }
        }
    }
}
