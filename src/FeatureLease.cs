using System;
using System.Collections.Generic;

internal class FeatureLease {
    public FeatureEntry[] _A;
    public DateTime _B;
    public DateTime _C;
    public Dictionary<string, byte[]> _D;
    public int _E;
    public FeatureEntry[] Features {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((FeatureEntry[])(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "21e8a7da6d494b67a536be486e658876", "5B59B2D078E9393913663909D4FC55A3", arguments)));
        }
    }
    
    public DateTime Issued {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((DateTime)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "f9d2d74ca8794bc282e701fa762e1b6b", "5B59B2D078E9393913663909D4FC55A3", arguments)));
        }
    }
    
    public DateTime Expires {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((DateTime)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "5c0ff39f8dc24c40843e897ecaa253a9", "5B59B2D078E9393913663909D4FC55A3", arguments)));
        }
    }
    
    public Dictionary<string, byte[]> Attributes {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((System.Collections.Generic.Dictionary<string, byte[]>)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "f41d57f88e2347cf87afd6dc95ccf57f", "5B59B2D078E9393913663909D4FC55A3", arguments)));
        }
    }
    
    public int Revision {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((int)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "e4207b5c560945009a400709e129bb16", "5B59B2D078E9393913663909D4FC55A3", arguments)));
        }
    }
}
