using Norrovo.Distributor.Contracts.Client.Allocation;

internal static class HJ2080_fensadex
{
    internal static FeatureId gay(string am)
    {
        return new FeatureId
        {
            Name = am
        };
    }
}
