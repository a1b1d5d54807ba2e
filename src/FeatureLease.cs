/*
 * A lease of features read from protobuf bytes: the feature list, two timestamps, a map of byte
 * values and a revision number. One RuntimeTypeModel, built when the type is first used, maps the
 * public fields _A to _E, and FeatureEntry's _A and _B, to fixed field numbers. Read deserializes
 * through that model. Each public getter passes no arguments to ExecuteMethod, using the
 * identifier that also tags the matching private body method, and that body returns the underlying
 * field.
 */
using System;
using System.Collections.Generic;

internal class FeatureLease {
    public FeatureEntry[] _A;
    public DateTime _B;
    public DateTime _C;
    public Dictionary<string, byte[]> _D;
    public int _E;

    /// <summary>
    /// Built by the static initializer, so both types are registered before any Read can run.
    /// </summary>
    private static readonly ProtoBuf.Meta.RuntimeTypeModel Format = CreateFormat();

    /// <summary>
    /// Reads a lease written in the lease format.
    /// </summary>
    internal static FeatureLease Read(byte[] data) {
        // The stream reads the caller's array, which must not be null, since MemoryStream throws
        // on a null buffer.
        using (var stream = new System.IO.MemoryStream(data)) {
            // Passing null as the existing instance makes the model construct a new FeatureLease.
            return (FeatureLease)Format.Deserialize(stream, null, typeof(FeatureLease));
        }
    }

    private static ProtoBuf.Meta.RuntimeTypeModel CreateFormat() {
        // Create returns a separate model, so these mappings leave RuntimeTypeModel.Default
        // untouched.
        ProtoBuf.Meta.RuntimeTypeModel format = ProtoBuf.Meta.RuntimeTypeModel.Create();
        // Passing false stops protobuf-net from applying its default behaviour to infer members,
        // so only the fields added below are serialized. Each Add goes through MetaTypeExtensions,
        // which turns the lambda into the field's name.
        format.Add(typeof(FeatureEntry), false)
            .Add<FeatureEntry, string>(1, entry => entry._A)
            .Add<FeatureEntry, bool>(2, entry => entry._B);
        // The field numbers are part of the stored format: renumbering or reusing one makes
        // existing lease bytes read differently or fail to read.
        format.Add(typeof(FeatureLease), false)
            .Add<FeatureLease, FeatureEntry[]>(1, lease => lease._A)
            .Add<FeatureLease, DateTime>(2, lease => lease._B)
            .Add<FeatureLease, DateTime>(3, lease => lease._C)
            .Add<FeatureLease, Dictionary<string, byte[]>>(4, lease => lease._D)
            .Add<FeatureLease, int>(5, lease => lease._E);
        return format;
    }
    public FeatureEntry[] Features {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((FeatureEntry[])(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "21e8a7da6d494b67a536be486e658876", "5B993C33CA134E8407C89831BB654F08", arguments)));
        }
    }
    
    /// <summary>
    /// Issued and Expires return _B and _C, protobuf fields 2 and 3; Revision further down returns
    /// _E, field 5.
    /// </summary>
    public DateTime Issued {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((DateTime)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "f9d2d74ca8794bc282e701fa762e1b6b", "5B993C33CA134E8407C89831BB654F08", arguments)));
        }
    }
    
    public DateTime Expires {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((DateTime)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "5c0ff39f8dc24c40843e897ecaa253a9", "5B993C33CA134E8407C89831BB654F08", arguments)));
        }
    }
    
    /// <summary>
    /// Attributes returns _D, field 4, a map from string keys to raw bytes.
    /// </summary>
    public Dictionary<string, byte[]> Attributes {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((System.Collections.Generic.Dictionary<string, byte[]>)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "f41d57f88e2347cf87afd6dc95ccf57f", "5B993C33CA134E8407C89831BB654F08", arguments)));
        }
    }
    
    public int Revision {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((int)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "e4207b5c560945009a400709e129bb16", "5B993C33CA134E8407C89831BB654F08", arguments)));
        }
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("21e8a7da6d494b67a536be486e658876")]
    private FeatureEntry[] GetFeaturesBody() {
        return _A;
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("f9d2d74ca8794bc282e701fa762e1b6b")]
    private DateTime GetIssuedBody() {
        return _B;
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("5c0ff39f8dc24c40843e897ecaa253a9")]
    private DateTime GetExpiresBody() {
        return _C;
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("f41d57f88e2347cf87afd6dc95ccf57f")]
    private Dictionary<string, byte[]> GetAttributesBody() {
        return _D;
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("e4207b5c560945009a400709e129bb16")]
    private int GetRevisionBody() {
        return _E;
    }
}
