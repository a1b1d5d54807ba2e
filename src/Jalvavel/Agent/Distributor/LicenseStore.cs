/*
 * Exposes a custom license store as a shared composition part, exported under ICustomStore with
 * permutation and type-id metadata. The importing constructor takes the shared
 * ClientAuthorizationService and Instancing.AmbientInstance. It chains to a private constructor
 * that hands both to Initialize. Initialize and EnumerateLicenses run through
 * PermutedExecutionServices.ExecuteMethod, and EnumerateLicenses yields (object, bytes) pairs for
 * a product and feature.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Distributor.Core;
using Jalvavel.Agent.Distributor.Internal.Core;
using Jalvavel.Agent.Storage.Internal;

namespace Jalvavel.Agent.Distributor
{
    [Shared]
    [Export("ICustomStore", typeof(object))]
    [ExportMetadata("PermutationId", @"fensadex-4.1.2080.28")]
    [ExportMetadata("TypeId", @"2b5ad4a252b84cba9a06f1ffa3542c44")]
    sealed class LicenseStore : ICustomStore
    {
        private object service;
        private object productVersion;

        [ImportingConstructor]
        public LicenseStore(ClientAuthorizationService service, Instancing instancing)
            : this(service, instancing.AmbientInstance)
        {

        }

        /// <summary>
        /// Initialize is the only step in construction, so both inputs are handed on before the
        /// instance is returned.
        /// </summary>
        private LicenseStore(ClientAuthorizationService service, Func<object> productVersion)
        {
            Initialize(service, productVersion);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Initialize(ClientAuthorizationService service, Func<object> productVersion)
        {
            PermutedExecutionServices.ExecuteMethod(this, "8fef481979a746918bfcc82a078b700f", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { service, productVersion }, null, null);
        }

        /// <summary>
        /// The configuration store arrives as a factory, so it is obtained only if the routed body
        /// invokes it. The product, factory and feature go on in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IEnumerable<Tuple<object, byte[]>> ICustomStore.EnumerateLicenses(ProductIdentity productId, Func<IInternalConfigurationStore> getConfigurationStoreOrDefault, string feature)
        {
            return (IEnumerable<Tuple<object, byte[]>>)PermutedExecutionServices.ExecuteMethod(this, "abb36b2e588f45e1be4994b7b6490cfd", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { productId, getConfigurationStoreOrDefault, feature }, null, null);
        }
    }
}
