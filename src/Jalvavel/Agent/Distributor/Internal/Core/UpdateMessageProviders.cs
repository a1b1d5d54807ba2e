/*
 * Provides update messages through IUpdateMessageProvider. BuildMessageFromLicenseVersions routes
 * a claim-applicability predicate to PermutedExecutionServices.ExecuteMethod and returns a (flag,
 * message) tuple.
 */
using System;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;

namespace Jalvavel.Agent.Distributor.Internal.Core
{
    sealed class UpdateMessageProviders : IUpdateMessageProvider
    {
        private object checkout;
        private object message;

        private UpdateMessageProviders()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        Tuple<bool, object> IUpdateMessageProvider.BuildMessageFromLicenseVersions(Func<byte[], string, bool> isClaimApplicable)
        {
            return (Tuple<bool, object>)PermutedExecutionServices.ExecuteMethod(this, "04dce382cc4144fbb97fb460d62011dd", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { isClaimApplicable }, null, null);
        }

        object IUpdateMessageProvider.UpdateMessage { get; }
    }
}
