/// <summary>
/// Names a channel contract by the full name of its type, namespace included.
/// </summary>
internal class ChannelContractNames
{
    internal string Resolve<TChannel>()
    {
        return typeof(TChannel).FullName;
    }
}
