/*
 * Represents a checkout record built from a three-string product tuple, a client id and product
 * information. Creation and the Json, Product and ClientId getters all run through
 * PermutedExecutionServices.ExecuteMethod, and the three untyped fields hold the instance state.
 * PkCheckoutExtension.Parsed turns a checkout into a dictionary of named byte arrays the same way.
 * ProductIdentityExtensions flattens a product identity into the same tuple type that Create
 * accepts.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;

namespace Jalvavel.Agent.Distributor.Internal.Core
{
    internal sealed class PkCheckout
    {
        private object json;
        private object product;
        private object clientId;

        /// <summary>
        /// The constructor is private, so outside code obtains instances through Create.
        /// </summary>
        private PkCheckout()
        {
        }

        /// <summary>
        /// As a static method, the routed call passes null as the instance and the three inputs in
        /// order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static PkCheckout Create(Tuple<string, string, string> product, string clientId, ProductInformation productInformation)
        {
            return (PkCheckout)PermutedExecutionServices.ExecuteMethod(null, "1217519e4b254a0bb07e488ab79b61d3", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { product, clientId, productInformation }, null, null);
        }

        public string Json
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)PermutedExecutionServices.ExecuteMethod(this, "307a901411ba405eb7719f762334a047", "DF74C3BB65D317F7F71322D1D05217D7",
                    new object[0], null, null);
            }
        }

        public Tuple<string, string, string> Product
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (Tuple<string, string, string>)PermutedExecutionServices.ExecuteMethod(this, "23b023dd1bee45ea92b7d3e5de4f7f49", "DF74C3BB65D317F7F71322D1D05217D7",
                    new object[0], null, null);
            }
        }

        public string ClientId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (string)PermutedExecutionServices.ExecuteMethod(this, "f9bc9cb72b804ba58ffc633adb96f4bd", "DF74C3BB65D317F7F71322D1D05217D7",
                    new object[0], null, null);
            }
        }
    }

    static class PkCheckoutExtension
    {
        /// <summary>
        /// The checkout goes in as the only argument with a null instance, and the result is cast
        /// to IDictionary&lt;string, byte[]&gt;.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IDictionary<string, byte[]> Parsed(this PkCheckout ck)
        {
            return (IDictionary<string, byte[]>)PermutedExecutionServices.ExecuteMethod(null, "03e34c588c594e77a66dec31b8cc7199", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { ck }, null, null);
        }
    }

    static class ProductIdentityExtensions
    {
        /// <summary>
        /// The order is Vendor, Product, Version. For example, vendor "V", product "P" and version
        /// "2" yield ("V", "P", "2").
        /// </summary>
        public static Tuple<string, string, string> ToTuple(this Iq2072_fensadex productId)
        {
            return new Tuple<string, string, string>(productId.Vendor, productId.Product, productId.Version);
        }
    }
}
