/// <summary>
/// Pairs stored licence bytes with a feature name. Verify calls the supplied check and returns
/// whether it passed, together with the bytes, or with null when it failed.
/// </summary>
internal sealed class StoreLicense : IStoreLicense
{
    internal object configuration;
    internal object feature;

    internal StoreLicense()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    System.Tuple<bool, object> IStoreLicense.Verify(System.Func<byte[], string, bool> verify)
    {
        object[] args = new object[] { verify };
        return (System.Tuple<bool, object>)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "30de5e8907274d95bb07d69809a118bc", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// The licence is the stored configuration; it is valid when verify accepts it for the
    /// feature.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("30de5e8907274d95bb07d69809a118bc")]
    private System.Tuple<bool, object> VerifyBody(System.Func<byte[], string, bool> verify)
    {
        var content = (byte[])configuration;
        // Null content short-circuits, so verify is never called and the result is (false, null).
        bool valid = content != null && verify(content, (string)feature);
        // For example, verify returning true gives (true, content), while returning false gives
        // (false, null), so rejected bytes are not handed out.
        return System.Tuple.Create<bool, object>(valid, valid ? content : null);
    }

    object IStoreLicense.Owner
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get;
    }
}
