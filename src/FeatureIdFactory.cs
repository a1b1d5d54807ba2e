/*
 * Builds a FeatureId with Name set to the given string and every other member left at its default.
 */
using Norrovo.Distributor.Contracts.Client.Allocation;

internal static class FeatureIdFactory
{
    internal static FeatureId Create(string name)
    {
        return new FeatureId
        {
            Name = name
        };
    }
}
