/// <summary>
/// One licence that the agent's store hands out: Verify fetches and verifies it, Owner is what it
/// belongs to.
/// </summary>
internal interface IStoreLicense
{
    System.Tuple<bool, object> Verify(System.Func<byte[], string, bool> verify);

    object Owner { get; }
}
