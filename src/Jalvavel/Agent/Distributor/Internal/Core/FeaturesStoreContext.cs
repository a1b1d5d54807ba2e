/*
 * Presents one product's distributed view: a lazily built checkout context, a set of features, an
 * acquisition entry point and a FeaturesUpdated event. The constructor only stores its four
 * inputs: the lazy checkout, a source of all feature names, a callback that takes a selector, and
 * a FeaturesRefresher. Checkout resolves the Lazy on first read, while Features, Acquire and both
 * event accessors run their bodies through PermutedExecutionServices.ExecuteMethod.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Internal;

namespace Jalvavel.Agent.Distributor.Internal.Core
{
    internal sealed class FeaturesStoreContext : IDistributedContext, IHideObjectMembers
    {
        private readonly Lazy<ICheckoutContext> checkoutContext;
        private readonly Func<IEnumerable<string>> getAllFeatures;
        /// <summary>
        /// Receives a selector that maps an array of feature sets to the names to acquire.
        /// </summary>
        private readonly Action<Func<ISet<string>[], IEnumerable<string>>> messageNeedsSelector;
        private readonly FeaturesRefresher service;

        public FeaturesStoreContext(Lazy<ICheckoutContext> checkoutContext, Func<IEnumerable<string>> getAllFeatures, Action<Func<ISet<string>[], IEnumerable<string>>> messageNeedsSelector, FeaturesRefresher service)
        {
            this.service = service;
            this.messageNeedsSelector = messageNeedsSelector;
            this.getAllFeatures = getAllFeatures;
            this.checkoutContext = checkoutContext;
        }

        /// <summary>
        /// Reading Checkout forces Lazy.Value, so the checkout context is built on the first read
        /// and reused afterwards. Any exception from its factory surfaces on this read.
        /// </summary>
        ICheckoutContext IDistributedContext.Checkout
        {
            get { return checkoutContext.Value; }
        }

        ISet<string> IDistributedContext.Features
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (ISet<string>)PermutedExecutionServices.ExecuteMethod(this, "815c08d3e8684a2ea5d6122f20e091c1", "DF74C3BB65D317F7F71322D1D05217D7",
                    new object[0], null, null);
            }
        }

        /// <summary>
        /// The selector goes to the routed body unchanged, inside a one-element argument array.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IDistributedContext.Acquire(Func<ISet<string>[], IEnumerable<string>> selector)
        {
            PermutedExecutionServices.ExecuteMethod(this, "bf2bc8e3fb494dec814c0adac86b30fb", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[] { selector }, null, null);
        }

        /// <summary>
        /// These are custom accessors with no backing field in this class. Subscribing and
        /// unsubscribing each pass the handler as value to a separate routed body.
        /// </summary>
        event EventHandler<EventArgs> IDistributedContext.FeaturesUpdated
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                PermutedExecutionServices.ExecuteMethod(this, "cf60e87c9b6a42f885535652e9557cbf", "DF74C3BB65D317F7F71322D1D05217D7",
                    new object[] { value }, null, null);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                PermutedExecutionServices.ExecuteMethod(this, "11914caff9164179a1d1c20307b2bbc7", "DF74C3BB65D317F7F71322D1D05217D7",
                    new object[] { value }, null, null);
            }
        }

        /// <summary>
        /// Returns the runtime type through base.GetType, so IHideObjectMembers can declare GetType
        /// without hiding the real type.
        /// </summary>
        Type IHideObjectMembers.GetType()
        {
            return base.GetType();
        }
    }
}
