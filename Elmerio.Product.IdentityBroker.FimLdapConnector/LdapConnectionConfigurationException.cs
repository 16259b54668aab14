/*
 * Exception that carries, besides its message, the name of a configuration parameter, exposed
 * read-only through ParameterName so handlers can tell which setting it concerns.
 */
using System;

namespace Elmerio.Product.IdentityBroker
{
    public class LdapConnectionConfigurationException : Exception
    {
        private readonly string _ParameterName;

        public LdapConnectionConfigurationException(string message, string parameterName) : base(message)
        {
            _ParameterName = parameterName;
        }

        public string ParameterName
        {
            get
            {
                return _ParameterName;
            }
        }
    }
}
