/// <summary>
/// Adapts delegates and a Checkouts holder to IDistributedContext for one product. The checkout
/// context is created lazily on the first read of Checkout. Features builds a new set from the
/// getFeatures delegate on each read, and Acquire hands the selector to the acquire delegate.
/// FeaturesUpdated subscriptions are forwarded to the holder's own event. Features, Acquire and the
/// event accessors pack their arguments into an object array and call ExecuteMethod with the id on
/// the matching PermutedMethod body.
/// </summary>
internal sealed class DistributedContext : Jalvavel.Agent.Distributor.IDistributedContext, Jalvavel.Agent.Internal.IHideObjectMembers
{
    /// <summary>
    /// Value is not forced here. It is created only when Checkout is first read, in whatever mode
    /// the caller built the Lazy with.
    /// </summary>
    private readonly System.Lazy<Jalvavel.Agent.Distributor.ICheckoutContext> lazyCheckout;
    /// <summary>
    /// Called on every Features read, so the set reflects the source at that moment.
    /// </summary>
    private readonly System.Func<System.Collections.Generic.IEnumerable<string>> features;
    private readonly System.Action<System.Func<System.Collections.Generic.ISet<string>[], System.Collections.Generic.IEnumerable<string>>> acquireFeatures;
    /// <summary>
    /// Used only to forward FeaturesUpdated handlers; the context keeps no handler list of its own.
    /// </summary>
    private readonly Checkouts checkouts;

    public DistributedContext(System.Lazy<Jalvavel.Agent.Distributor.ICheckoutContext> checkout, System.Func<System.Collections.Generic.IEnumerable<string>> getFeatures, System.Action<System.Func<System.Collections.Generic.ISet<string>[], System.Collections.Generic.IEnumerable<string>>> acquire, Checkouts notifier)
    {
        checkouts = notifier;
        acquireFeatures = acquire;
        features = getFeatures;
        lazyCheckout = checkout;
    }

    Jalvavel.Agent.Distributor.ICheckoutContext Jalvavel.Agent.Distributor.IDistributedContext.Checkout
    {
        get
        {
            return lazyCheckout.Value;
        }
    }

    System.Collections.Generic.ISet<string> Jalvavel.Agent.Distributor.IDistributedContext.Features
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            object[] args = new object[0];
            return (System.Collections.Generic.ISet<string>)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "65b8dd5957e74ffc88405a3f6228d341", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
        }
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("65b8dd5957e74ffc88405a3f6228d341")]
    private System.Collections.Generic.ISet<string> GetFeaturesBody()
    {
        // A fresh HashSet on each call means callers may change the result without affecting later
        // reads. Duplicate names from the delegate collapse into one.
        return new System.Collections.Generic.HashSet<string>(features());
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Jalvavel.Agent.Distributor.IDistributedContext.Acquire(System.Func<System.Collections.Generic.ISet<string>[], System.Collections.Generic.IEnumerable<string>> selector)
    {
        object[] args = new object[] { selector };
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "3b0fedd9ba6c4098b08edcd3158081db", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("3b0fedd9ba6c4098b08edcd3158081db")]
    private void AcquireBody(System.Func<System.Collections.Generic.ISet<string>[], System.Collections.Generic.IEnumerable<string>> selector)
    {
        // Passes the selector through without calling it; the acquire delegate decides when it
        // runs.
        acquireFeatures(selector);
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("1420da5262834ca8a091a9264063beba")]
    private void AddFeaturesUpdatedBody(System.EventHandler<System.EventArgs> value)
    {
        // Handlers are stored on the holder, so they stay attached to it rather than to this
        // context object.
        checkouts.FeaturesUpdated += value;
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("8f9861870c8a4b279d1e39ff40b6f3a3")]
    private void RemoveFeaturesUpdatedBody(System.EventHandler<System.EventArgs> value)
    {
        checkouts.FeaturesUpdated -= value;
    }

    event System.EventHandler<System.EventArgs> Jalvavel.Agent.Distributor.IDistributedContext.FeaturesUpdated
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        add
        {
            object[] args = new object[] { value };
            Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "1420da5262834ca8a091a9264063beba", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        remove
        {
            object[] args = new object[] { value };
            Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "8f9861870c8a4b279d1e39ff40b6f3a3", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
        }
    }

    /// <summary>
    /// IHideObjectMembers redeclares GetType, so this explicit implementation forwards to
    /// object.GetType and returns the runtime type.
    /// </summary>
    System.Type Jalvavel.Agent.Internal.IHideObjectMembers.GetType()
    {
        return base.GetType();
    }
}
