/*
 * Checks that a lambda's body is a plain member access and returns that MemberExpression,
 * rejecting read-only properties.
 */
using System;
using System.Globalization;
using System.Linq.Expressions;
using System.Reflection;

internal static class MemberAccessExtensions
{
    internal static MemberExpression GetMemberExpression(
        this LambdaExpression expression)
    {
        MemberExpression memberExpression = expression.Body as MemberExpression;
        if (memberExpression != null)
        {
            PropertyInfo propertyInfo = memberExpression.Member as PropertyInfo;
            // GetSetMethod() with no argument finds only a public setter, so a property with a
            // private setter also counts as read-only. Fields pass this check because the cast to
            // PropertyInfo gives null.
            if (propertyInfo != null && propertyInfo.GetSetMethod() == null)
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.CurrentCulture,
                        "The property \"{0}\" is read-only.",
                        propertyInfo.Name), "propertyPicker");
            return memberExpression;
        }
        // A lambda such as x => (object)x.Id, where Id is a value type, ends up here, because the
        // boxing conversion wraps the member access in a UnaryExpression.
        throw new ArgumentException(
            "The expression's Body is not a MemberExpression. Most likely this is because it does not represent access to a property or field.", "propertyPicker");
    }
}
