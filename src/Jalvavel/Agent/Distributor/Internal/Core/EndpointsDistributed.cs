/*
 * Answers distributor queries about a base address: whether it can be reached, its vendor name,
 * service version, health and pool features. Each explicit IDistributorsContext member routes
 * through PermutedExecutionServices.ExecuteMethod with an id that matches a PermutedMethod-tagged
 * private body. Each body forwards the same Uri to a newly created DistributorsContext, so no
 * state carries over between calls. ProductIdExtensions turns a ProductId into a (Name, Version)
 * tuple, the same shape as the PoolFeatures dictionary keys.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Runtime.CompilerServices;
using Norrovo.Distributor.Contracts;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Internal;

namespace Jalvavel.Agent.Distributor.Internal.Core
{
    [Export("IDistributorsContext", typeof(object))]
    [ExportMetadata("PermutationId", @"fensadex-4.1.2080.28")]
    internal sealed class DistributorsAvailableInfo : IDistributorsContext, IHideObjectMembers
    {
        const string fallbackServiceVersion = @"3.2.1946";

        /// <summary>
        /// The main version's context answers every query.
        /// </summary>
        private static IDistributorsContext Current => new DistributorsContext();

        /// <summary>
        /// The routed call passes baseUri in an object array under the id carried by
        /// CanConnectBody. The boxed result is unboxed to bool, so a null return throws here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IDistributorsContext.CanConnect(Uri baseUri)
        {
            return (bool)PermutedExecutionServices.ExecuteMethod(this, "e76ff666ef024a2aad78b7b6a2608f79", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { baseUri }, null, null);
        }

        /// <summary>
        /// The PermutedMethod attribute pairs this body with the id above. It builds a fresh
        /// context through Current on every call.
        /// </summary>
        [PermutedMethod("e76ff666ef024a2aad78b7b6a2608f79")]
        private bool CanConnectBody(Uri baseUri)
        {
            return Current.CanConnect(baseUri);
        }

        /// <summary>
        /// The result is cast to string, so a null from the routed body passes through as null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string IDistributorsContext.VendorName(Uri baseUri)
        {
            return (string)PermutedExecutionServices.ExecuteMethod(this, "36cf07dd45a94b769481aa20c81da3ef", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { baseUri }, null, null);
        }

        [PermutedMethod("36cf07dd45a94b769481aa20c81da3ef")]
        private string VendorNameBody(Uri baseUri)
        {
            return Current.VendorName(baseUri);
        }

        /// <summary>
        /// Returns the service version that a new DistributorsContext reports for baseUri, with the
        /// result cast to string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string IDistributorsContext.ServiceVersion(Uri baseUri)
        {
            return (string)PermutedExecutionServices.ExecuteMethod(this, "c5641da0e1b94453b855678f3a2d236c", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { baseUri }, null, null);
        }

        [PermutedMethod("c5641da0e1b94453b855678f3a2d236c")]
        private string ServiceVersionBody(Uri baseUri)
        {
            return Current.ServiceVersion(baseUri);
        }

        /// <summary>
        /// As with CanConnect, the boxed result is unboxed to bool, so a null return would throw at
        /// the cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IDistributorsContext.IsServiceHealthy(Uri baseUri)
        {
            return (bool)PermutedExecutionServices.ExecuteMethod(this, "ddb8b59cb11349c1933da4c7da465f14", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { baseUri }, null, null);
        }

        [PermutedMethod("ddb8b59cb11349c1933da4c7da465f14")]
        private bool IsServiceHealthyBody(Uri baseUri)
        {
            return Current.IsServiceHealthy(baseUri);
        }

        /// <summary>
        /// Keys are (product name, version) pairs, and each value is an array of string arrays.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IDictionary<Tuple<string, string>, string[][]> IDistributorsContext.PoolFeatures(Uri baseUri)
        {
            return (IDictionary<Tuple<string, string>, string[][]>)PermutedExecutionServices.ExecuteMethod(this, "f674cdf63d41414db81b32a8413ddcdc", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { baseUri }, null, null);
        }

        [PermutedMethod("f674cdf63d41414db81b32a8413ddcdc")]
        private IDictionary<Tuple<string, string>, string[][]> PoolFeaturesBody(Uri baseUri)
        {
            return Current.PoolFeatures(baseUri);
        }

        /// <summary>
        /// Returns the runtime type through base.GetType, so IHideObjectMembers can declare GetType
        /// while this object still reports DistributorsAvailableInfo.
        /// </summary>
        Type IHideObjectMembers.GetType()
        {
            return base.GetType();
        }
    }

    static class ProductIdExtensions
    {
        /// <summary>
        /// The pair is ordered Name then Version. For example, Name "A" and Version "1.0" give
        /// ("A", "1.0").
        /// </summary>
        public static Tuple<string, string> ToTuple(this ProductId productId)
        {
            return Tuple.Create(productId.Name, productId.Version);
        }
    }
}
