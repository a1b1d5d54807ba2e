internal class HZ2080_fensadex
{
    internal string igh<TChannel>()
    {
        return typeof(TChannel).FullName;
    }
}
