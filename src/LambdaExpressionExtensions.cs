/*
 * Checks that a lambda is a plain member access, such as entry => entry._A, and returns that
 * MemberExpression so that callers can read the member's name.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Globalization;

internal static class LambdaExpressionExtensions {
    internal static System.Linq.Expressions.MemberExpression GetMemberAccess(this System.Linq.Expressions.LambdaExpression expression) {
        var member = (expression.Body as System.Linq.Expressions.MemberExpression);
        if ((member == null)) {
            // Both exceptions use the parameter name "propertyPicker", which matches the parameter
            // of MetaTypeExtensions.Add that supplies the lambda.
            throw new System.ArgumentException("The expression\'s Body is not a MemberExpression. Most likely this is because it does not represent access to a property or" +
                    " field.", "propertyPicker");
        }
        System.Reflection.PropertyInfo property = (member.Member as System.Reflection.PropertyInfo);
        // Fields pass with no test for settability; only a property without a public setter is
        // rejected.
        if (((property != null) && (property.GetSetMethod() == null))) {
            throw new System.ArgumentException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "The property \"{0}\" is read-only.", property.Name), "propertyPicker");
        }
        return member;
    }
}
