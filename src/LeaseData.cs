/*
 * Holds lease contents in public fields: features, two DateTimes, a map from strings to bytes, and
 * an int. Each of the five read-only properties calls PermutedExecutionServices.ExecuteMethod with
 * this instance, its own identifier and no arguments, then casts or unboxes the result to the
 * property's type. DateTime and int are value types, so a null result makes Issued, Expires or
 * Revision throw NullReferenceException.
 */
using Jalvavel.Agent.Core.Execution;
using System;
using System.Collections.Generic;

internal class LeaseData
{
    public LeaseFeature[] _A;
    public DateTime _B;
    public DateTime _C;
    public Dictionary<string, byte[]> _D;
    public int _E;
    
    /// <summary>
    /// The getter does not read _A in its own body; its value comes only from the ExecuteMethod
    /// call.
    /// </summary>
    public LeaseFeature[] Features
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get{ return (LeaseFeature[])(PermutedExecutionServices.ExecuteMethod(
            this,
            "2577a675f5aa487b86786ba7f9c0ab0c",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[0],
            null,
            null));}
    }

    public DateTime Issued
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get{ return (DateTime)(PermutedExecutionServices.ExecuteMethod(
            this,
            "b4eee16ad9544b89bd4bbe4974fdb117",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[0],
            null,
            null));}
    }

    public DateTime Expires
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get{ return (DateTime)(PermutedExecutionServices.ExecuteMethod(
            this,
            "58c0d28a901d4dfc98850efd2d6cebe2",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[0],
            null,
            null));}
    }

    public Dictionary<string, byte[]> Attributes
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get{ return (Dictionary<string, byte[]>)(PermutedExecutionServices.ExecuteMethod(
            this,
            "f31a80110a944625817ddbd299fd7a71",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[0],
            null,
            null));}
    }

    /// <summary>
    /// The (int) cast is an unbox, so the call must return a boxed int exactly; a boxed long or
    /// short throws InvalidCastException.
    /// </summary>
    public int Revision
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get{ return (int)(PermutedExecutionServices.ExecuteMethod(
            this,
            "096a672a7b1e49d4ac08d43dbc8f3497",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[0],
            null,
            null));}
    }
}
