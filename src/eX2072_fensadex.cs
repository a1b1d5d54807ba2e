/*
 * Pairs an ey2072_fensadex with a factory for eo2072_fensadex values and holds no logic of its
 * own.
 */
using System;

public sealed class eX2072_fensadex
{
    public ey2072_fensadex yqk;
    public Func<eo2072_fensadex> yql;
}
