/*
 * Lets a protobuf-net MetaType map a field number to a member chosen by a lambda instead of by a
 * name string, and returns the MetaType so that calls can be chained.
 */
using System;
using System.Linq.Expressions;

internal static class MetaTypeExtensions {
    public static ProtoBuf.Meta.MetaType Add<T, TProperty>(
                this ProtoBuf.Meta.MetaType that, 
                int fieldNumber, 
                System.Linq.Expressions.Expression<System.Func<T, TProperty>> propertyPicker) {
        string nameOfProperty = propertyPicker.GetMemberAccess().Member.Name;
        that.Add(fieldNumber, nameOfProperty);
        return that;
    }
}
