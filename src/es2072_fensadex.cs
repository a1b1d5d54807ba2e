/*
 * Adapts three delegates to ICheckout: Features and ValidUntil call their getter on every read
 * without caching the result, and Relinquish invokes the stored action. A null delegate given to
 * the constructor shows up only when its member is used, as a NullReferenceException.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal;

public sealed class es2072_fensadex : ICheckout, IHideObjectMembers
{
    private readonly Func<ISet<string>> features;
    private readonly Func<DateTime> validUntil;
    private readonly Action relinquish;
    public es2072_fensadex(Func<ISet<string>> getFeatures, Func<DateTime> getValidUntil, Action relinquish)
    {
        features = getFeatures;
        validUntil = getValidUntil;
        this.relinquish = relinquish;
    }
    ISet<string> ICheckout.Features
    {
        get { return features(); }
    }
    DateTime ICheckout.ValidUntil
    {
        get { return validUntil(); }
    }
    void ICheckout.Relinquish()
    {
        relinquish();
    }
    System.Type IHideObjectMembers.GetType()
    {
        return base.GetType();
    }
} // es2072_fensadex
