using System;
using System.Linq.Expressions;

namespace Elmerio.Product.EventBroker
{
    /// <summary>
    /// Reads the name of a parameter from an expression that returns it, such as <c>() => factoryInformation</c>.
    /// </summary>
    internal static class ParameterNames
    {
        /// <summary>
        /// Gets the name of the parameter the expression returns.
        /// </summary>
        /// <typeparam name="T">The type of the parameter.</typeparam>
        /// <param name="parameter">An expression returning the parameter.</param>
        /// <returns>The parameter's name.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="parameter"/> is null.</exception>
        /// <exception cref="ArgumentException">Thrown when the expression does not return a parameter or member.</exception>
        internal static string Of<T>(Expression<Func<T>> parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter");
            }

            var member = parameter.Body as MemberExpression;
            if (member == null)
            {
                throw new ArgumentException("The expression does not return a parameter.", "parameter");
            }

            return member.Member.Name;
        }
    }

    /// <summary>
    /// The parameter names used in argument exceptions.
    /// </summary>
    public partial class OperationInformationAttributeBase
    {
        /// <summary>
        /// Gets the name of the parameter the expression returns, such as <c>() => factoryInformation</c>.
        /// </summary>
        /// <typeparam name="T">The type of the parameter.</typeparam>
        /// <param name="parameter">An expression returning the parameter.</param>
        /// <returns>The parameter's name.</returns>
        protected static string GetParameterName<T>(Expression<Func<T>> parameter)
        {
            return ParameterNames.Of(parameter);
        }
    }

    /// <summary>
    /// The parameter names used in argument exceptions.
    /// </summary>
    public partial class OperationListInformationAttributeBase
    {
        /// <summary>
        /// Gets the name of the parameter the expression returns, such as <c>() => xmlCollection</c>.
        /// </summary>
        /// <typeparam name="T">The type of the parameter.</typeparam>
        /// <param name="parameter">An expression returning the parameter.</param>
        /// <returns>The parameter's name.</returns>
        protected static string GetParameterName<T>(Expression<Func<T>> parameter)
        {
            return ParameterNames.Of(parameter);
        }
    }
}
