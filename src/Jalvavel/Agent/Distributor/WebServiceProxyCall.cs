using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;

namespace Jalvavel.Agent.Distributor
{
    /// <summary>
    /// Extension methods for registering fields of a WebServiceProxyCall.
    /// </summary>
    public static class LossyWebServiceProxyCallChain
    {
        /// <summary>
        /// Registers the name of the property picked out by propertyPicker under the given field number.
        /// </summary>
        /// <typeparam name="T">The type declaring the property</typeparam>
        /// <typeparam name="TProperty">The type of the property</typeparam>
        /// <param name="that">The call to register the field with</param>
        /// <param name="fieldNumber">The field number</param>
        /// <param name="propertyPicker">An expression accessing a writable property or a field</param>
        /// <returns>The same call, for chaining.</returns>
        /// <exception cref="ArgumentException">Thrown when the expression doesn't access a field or a writable property</exception>
        public static WebServiceProxyCall Add<T, TProperty>(this WebServiceProxyCall that, int fieldNumber, Expression<Func<T, TProperty>> propertyPicker)
        {
            // Only the member name is stored, not the declaring type, so members with the same
            // name on different types register identically.
            string pickedMethodName = propertyPicker.ExtractMemberExpression().Member.Name;
            that.Add(fieldNumber, pickedMethodName);
            return that;
        }
    }

    internal static class LambdaExpressionExtensions
    {
        internal static MemberExpression ExtractMemberExpression(this LambdaExpression lambda)
        {
            // A conversion in the lambda, for example a value type boxed to object, gives a
            // Convert body instead of a member access and is rejected here.
            var memberExpression = lambda.Body as MemberExpression;
            if (memberExpression == null)
                throw new ArgumentException("The expression's Body is not a MemberExpression. Most likely this is because it does not represent access to a property or field.", "propertyPicker");

            // Fields pass without any check; only properties have to be writable.
            var property = memberExpression.Member as PropertyInfo;
            // GetSetMethod() returns only public setters, so a property with a private setter
            // counts as read-only.
            if (property != null && property.GetSetMethod() == null)
                throw new ArgumentException(string.Format(CultureInfo.CurrentCulture, "The property \"{0}\" is read-only.", property.Name), "propertyPicker");

            return memberExpression;
        }
    }
}
