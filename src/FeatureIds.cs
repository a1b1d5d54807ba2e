/// <summary>
/// Wraps a feature name in a distributor FeatureId with that Name set.
/// </summary>
internal static class FeatureIds {
    internal static Norrovo.Distributor.Contracts.Client.Allocation.FeatureId Create(string name) {
        return new Norrovo.Distributor.Contracts.Client.Allocation.FeatureId {
                    Name = name};
    }
}
