/*
 * Adds a protobuf-net field to a MetaType by field number, taking the member name from a lambda
 * through Wr2080_fensadex.vgm, and returns the same MetaType so calls can be chained.
 */
using ProtoBuf.Meta;
using System;
using System.Linq.Expressions;

internal static class Wz2080_fensadex
{
    public static MetaType Add<T, TProperty>(
    this MetaType that,
    Int32 fieldNumber,
    Expression<Func<T, TProperty>> propertyPicker)
    {
        String name = Wr2080_fensadex.vgm(propertyPicker).Member.Name;
        that.Add(fieldNumber, name);
        return that;
    }
}
