/// <summary>
/// Holds jagged byte arrays in a public field. The Blocks getter passes an empty argument array to
/// ExecuteMethod under the identifier that also tags GetBlocksBody, which returns that field.
/// </summary>
internal class EncodedBlocks {
    public byte[][] blocks;
    public byte[][] Blocks {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get {
            object[] arguments = new object[0];
            return ((byte[][])(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "274fc613207f47c08ba2f8b47ae132cf", "5B993C33CA134E8407C89831BB654F08", arguments)));
        }
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("274fc613207f47c08ba2f8b47ae132cf")]
    private byte[][] GetBlocksBody() {
        return blocks;
    }
}
