/// <summary>
/// A typed view over a channel. Each call is forwarded with TService fixed, so one channel can
/// serve several contracts.
/// </summary>
internal class Mt2072_fensadex<TService> where TService : class
{
    private readonly DistributorClient kyc;

    public Mt2072_fensadex(DistributorClient channel)
    {
        kyc = channel;
    }

    public TResult bui<TResult>(System.Func<TService, TResult> call)
    {
        return kyc.Call<TService, TResult>(call);
    }

    public void buj(System.Action<TService> action)
    {
        kyc.Run<TService>(action);
    }
}
