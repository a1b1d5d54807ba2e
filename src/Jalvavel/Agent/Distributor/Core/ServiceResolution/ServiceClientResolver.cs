/*
 * Resolves a service address into a ServiceUri and exposes its HTTP client through a typed shim.
 * Create and DistributorUri run through PermutedExecutionServices.ExecuteMethod. WcfShim hands the
 * stored HttpServiceClient to HttpServiceClientShim, whose WithApi overloads forward each delegate
 * to ExecuteWithApi for the chosen channel type.
 */
using System;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;

namespace Jalvavel.Agent.Distributor.Core.ServiceResolution
{
    class ServiceUri
    {
        private HttpServiceClient distributor;
        private Uri uri;

        /// <summary>
        /// The constructor is private, so code outside this class obtains instances through Create.
        /// </summary>
        private ServiceUri()
        {
        }

        public Uri DistributorUri
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Uri)PermutedExecutionServices.ExecuteMethod(this, "0b052684e322464bb6614a353826e6dc", "DF74C3BB65D317F7F71322D1D05217D7",
                    new object[0], null, null);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static ServiceUri Create(Uri uri)
        {
            return (ServiceUri)PermutedExecutionServices.ExecuteMethod(null, "167cf693469a4322a8a7f264cdadbc90", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { uri }, null, null);
        }

        /// <summary>
        /// Each call builds a new shim around the distributor field as it stands at that moment.
        /// TChannel must be a reference type to match the shim's constraint.
        /// </summary>
        internal HttpServiceClientShim<T> WcfShim<T>() where T : class
        {
            return new HttpServiceClientShim<T>(distributor);
        }
    }

    class HttpServiceClientShim<TChannel> where TChannel : class
    {
        private readonly HttpServiceClient distributor;

        public HttpServiceClientShim(HttpServiceClient distributor)
        {
            this.distributor = distributor;
        }

        public TResult WithApi<TResult>(Func<TChannel, TResult> task)
        {
            return distributor.ExecuteWithApi<TChannel, TResult>(task);
        }

        public void WithApi(Action<TChannel> task)
        {
            distributor.ExecuteWithApi<TChannel>(task);
        }
    }
}
