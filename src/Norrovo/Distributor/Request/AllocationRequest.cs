/*
 * Builds a FeatureId that carries only the given name, with no other member set.
 */
using Norrovo.Distributor.Contracts.Client.Allocation;

namespace Norrovo.Distributor.Request
{
    internal static class AllocationRequest
    {
        internal static FeatureId FailingFeatureAllocationRequest(string featureName)
        {
            return new FeatureId { Name = featureName };
        }
    }
}
