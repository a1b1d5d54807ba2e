/// <summary>
/// Pairs a name with an enabled flag, held in the public fields _A and _B, which FeatureLease's
/// format maps to protobuf field numbers 1 and 2. The Name and Enabled getters each hand an empty
/// argument array to ExecuteMethod. They pass the identifier that also tags GetNameBody or
/// GetEnabledBody, whose bodies return _A and _B.
/// </summary>
internal class FeatureEntry {
    public string _A;
    public bool _B;
    public string Name {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((string)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "28c95ad216764108bd21c6c7e87bca55", "5B993C33CA134E8407C89831BB654F08", arguments)));
        }
    }
    
    public bool Enabled {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((bool)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "fe6c50c9975d49aba638c4d351b95797", "5B993C33CA134E8407C89831BB654F08", arguments)));
        }
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("28c95ad216764108bd21c6c7e87bca55")]
    private string GetNameBody() {
        return _A;
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("fe6c50c9975d49aba638c4d351b95797")]
    private bool GetEnabledBody() {
        return _B;
    }
}
