/// <summary>
/// One licence that the agent's store hands out: xhn fetches and verifies it, rge is what it
/// belongs to.
/// </summary>
internal interface jf2072_fensadex
{
    System.Tuple<bool, object> xhn(System.Func<byte[], string, bool> verify);

    object rge { get; }
}
