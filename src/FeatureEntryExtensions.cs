/// <summary>
/// Describes a feature as its name followed by " (enabled)" or " (disabled)", for example "Reports
/// (enabled)". Describe passes the entry to ExecuteMethod under the identifier that also tags
/// DescribeBody, which builds that string.
/// </summary>
internal static class FeatureEntryExtensions {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string Describe(this FeatureEntry entry) {
        object[] arguments = new object[1];
        arguments[0] = entry;
        return ((string)(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(null, "acd3a4d551744bf9b7c204cf61d58d13", "5B993C33CA134E8407C89831BB654F08", arguments)));
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("acd3a4d551744bf9b7c204cf61d58d13")]
    private static string DescribeBody(FeatureEntry entry) {
        return entry.Name + (entry.Enabled ? " (enabled)" : " (disabled)");
    }
}
