/*
 * Returns the one endpoint given at construction from krf, whatever name is asked for.
 */
using System;
public class Li2072_fensadex : xA2072_fensadex
{
    private readonly Uri mvk;
    public Li2072_fensadex(Uri endpoint)
    {
        mvk = endpoint;
    }
    public override Uri krf(string name)
    {
        return mvk;
    }
} // Li2072_fensadex
