/*
 * Builds distributed contexts for a product and vendor as a shared composition part, exported
 * under the contract name IContextFactory with permutation metadata. It holds factories for
 * checkout and authorization service clients, a client-id provider and the shared
 * ClientAuthorizationService. Create, CreateCheckoutContext and GetLastVerified all run through
 * PermutedExecutionServices.ExecuteMethod, which receives this instance so the routed bodies can
 * use those fields.
 */
using System;
using System.Composition;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Storage.Internal;

namespace Jalvavel.Agent.Distributor.Internal.Core
{
    [Export("IContextFactory", typeof(object))]
    [ExportMetadata("PermutationId", @"fensadex-4.1.2080.28")]
    [Shared]
    internal sealed class DistributedContextFactory : IContextFactory
    {
        /// <summary>
        /// These are held as factories, so a client is produced each time one is invoked rather
        /// than fixed at construction.
        /// </summary>
        private readonly Func<CheckoutServiceClient> checkoutServiceFactory;
        private readonly Func<AuthorizationServiceClient> authorizationServiceFactory;
        private readonly object clientIdProvider;
        private readonly ClientAuthorizationService authorizationService;
        private readonly ProductInformation productInformation;

        private DistributedContextFactory(Func<CheckoutServiceClient> checkoutServiceFactory, Func<AuthorizationServiceClient> authorizationServiceFactory, object clientIdProvider, ClientAuthorizationService authorizationService)
        {
            this.checkoutServiceFactory = checkoutServiceFactory;
            this.authorizationServiceFactory = authorizationServiceFactory;
            this.clientIdProvider = clientIdProvider;
            this.authorizationService = authorizationService;
        }

        /// <summary>
        /// Callers reach Create only through IContextFactory. The product context and vendor name
        /// go to the routed body as an object array, and the result is cast to IDistributedContext;
        /// any other object type throws InvalidCastException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IDistributedContext IContextFactory.Create(IProductContext productContext, string vendorName)
        {
            return (IDistributedContext)PermutedExecutionServices.ExecuteMethod(this, "452a6ccc52634c3685767537cb6d7b3b", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { productContext, vendorName }, null, null);
        }

        /// <summary>
        /// The configuration store is passed as a factory, so it is obtained only if the routed
        /// body invokes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ICheckoutContext CreateCheckoutContext(ProductIdentity productId, Func<IInternalConfigurationStore> getConfigurationStore)
        {
            return (ICheckoutContext)PermutedExecutionServices.ExecuteMethod(this, "1fdd8b297968448386a85aed2f336361", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { productId, getConfigurationStore }, null, null);
        }

        /// <summary>
        /// The routed result is unboxed to DateTime, so a null or non-DateTime return throws at
        /// this cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private DateTime GetLastVerified()
        {
            return (DateTime)PermutedExecutionServices.ExecuteMethod(this, "3e16712d675d4b7f9d4840799756e79c", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[0], null, null);
        }
    }
}
