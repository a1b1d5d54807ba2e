using System;
using System.Collections.Generic;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal;

public sealed class es2072_fensadex : ICheckout, IHideObjectMembers
{
    private readonly Func<ISet<string>> urs;
    private readonly Func<DateTime> urt;
    private readonly Action uru;
    /// <summary>
    /// Each member calls its delegate on every access, so Features and ValidUntil are read fresh
    /// and never cached here.
    /// </summary>
    public es2072_fensadex(Func<ISet<string>> getFeatures, Func<DateTime> getValidUntil, Action relinquish)
    {
        urs = getFeatures;
        urt = getValidUntil;
        uru = relinquish;
    }
    ISet<string> ICheckout.Features
    {
        get { return urs(); }
    }
    DateTime ICheckout.ValidUntil
    {
        get { return urt(); }
    }
    void ICheckout.Relinquish()
    {
        uru();
    }
    System.Type IHideObjectMembers.GetType()
    {
        return base.GetType();
    }
} // es2072_fensadex
