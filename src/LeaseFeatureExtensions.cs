/*
 * Describe is an extension method on LeaseFeature that passes the feature to
 * PermutedExecutionServices.ExecuteMethod, with no instance, and returns the result as a string.
 */
using Jalvavel.Agent.Core.Execution;

internal static class LeaseFeatureExtensions
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string Describe(
        this LeaseFeature feature)
    {
        return (string)(PermutedExecutionServices.ExecuteMethod(
            null,
            "b2b1a7bc1a1549c7ac9c4eb648e91db8",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { feature },
            null,
            null));
    }
}
