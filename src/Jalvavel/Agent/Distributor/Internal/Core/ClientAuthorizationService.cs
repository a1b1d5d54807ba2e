/*
 * Holds client authorization work as one shared, exported composition part. Every member,
 * construction included, runs its body through PermutedExecutionServices.ExecuteMethod with a
 * per-method id. Each call passes this instance and its arguments in an object array, so Acquire,
 * Update, Dispose and the features-updated handler get their behavior from that service. The
 * untyped state field is the only storage the class declares.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Distributor.Core.ServiceResolution;
using Jalvavel.Agent.Storage.Internal;

namespace Jalvavel.Agent.Distributor.Internal.Core
{
    [Export, Shared]
    internal sealed class ClientAuthorizationService : IDisposable
    {
        /// <summary>
        /// Construction hands the resolution context straight to Initialize; nothing else runs
        /// before it.
        /// </summary>
        private ClientAuthorizationService(IResolutionContext context)
        {
            Initialize(context);
        }

        private object state;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize(IResolutionContext context)
        {
            PermutedExecutionServices.ExecuteMethod(this, "9348125c7ed44b87b9cae3aa4d6ddb3b", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { context }, null, null);
        }

        /// <summary>
        /// The configuration store comes as a factory rather than an instance. The selector maps an
        /// array of feature sets to the names to request. All four arguments go on unchanged in the
        /// argument array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Acquire(ProductIdentity productId, object clientId, Func<IInternalConfigurationStore> getConfigurationStore, Func<ISet<string>[], IEnumerable<string>> selector)
        {
            PermutedExecutionServices.ExecuteMethod(this, "4bfba8b7f9144d7d80d73aeae84bd793", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { productId, clientId, getConfigurationStore, selector }, null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Update(ProductIdentity productId, object checkout, Func<IInternalConfigurationStore> getConfigurationStore)
        {
            PermutedExecutionServices.ExecuteMethod(this, "3cb0494f32ba47d998800167f3120476", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { productId, checkout, getConfigurationStore }, null, null);
        }

        /// <summary>
        /// As an explicit interface implementation, Dispose is reachable only through an
        /// IDisposable reference.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IDisposable.Dispose()
        {
            PermutedExecutionServices.ExecuteMethod(this, "3c86bb358b7849f5986793a3750b0d58", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[0], null, null);
        }

        /// <summary>
        /// Its signature matches EventHandler, so it can be attached to any event raised with
        /// (object, EventArgs) arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnFeaturesUpdated(object sender, EventArgs e)
        {
            PermutedExecutionServices.ExecuteMethod(this, "e2a0c290c6464bdc912230815cdd50a7", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { sender, e }, null, null);
        }
    }
}
