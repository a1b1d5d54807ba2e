/// <summary>
/// Adds nothing to ChannelContractNames and resolves names exactly as the base class does.
/// </summary>
internal class DefaultChannelContractNames : ChannelContractNames
{
}
