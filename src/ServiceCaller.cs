/// <summary>
/// Ties a DistributorClient to one service contract, TService, so callers pass only the lambda;
/// Call and Run forward it to the client's generic Call and Run.
/// </summary>
internal class ServiceCaller<TService> where TService : class
{
    private readonly DistributorClient client;

    public ServiceCaller(DistributorClient channel)
    {
        client = channel;
    }

    public TResult Call<TResult>(System.Func<TService, TResult> call)
    {
        return client.Call<TService, TResult>(call);
    }

    public void Run(System.Action<TService> action)
    {
        client.Run<TService>(action);
    }
}
