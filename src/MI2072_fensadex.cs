/// <summary>
/// Shared, so one instance serves every importer. It is disposable, so the container that owns it
/// is responsible for its disposal.
/// </summary>
[System.Composition.ExportAttribute]
[System.Composition.SharedAttribute]
internal sealed class MI2072_fensadex : System.IDisposable
{
    private object kxt;

    private MI2072_fensadex(Jalvavel.Agent.Distributor.Internal.CheckoutStorageRegistry dependency)
    {
        jyn(dependency);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void jyn(Jalvavel.Agent.Distributor.Internal.CheckoutStorageRegistry dependency)
    {
        object[] args = new object[] { dependency };
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "b8077e59b711481f9cc2c5c14bce5e38", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    private sealed class MF2072_fensadex
    {
        public Jalvavel.Agent.Distributor.Core.ServiceResolution.ServiceClientResolver cve;
        public Jalvavel.Agent.Distributor.CheckoutStorageFactory cvf;

        /// <summary>
        /// The resolver returns object. The cast assumes Create built an HttpClient, and any other
        /// result fails here with InvalidCastException.
        /// </summary>
        internal Jalvavel.Agent.Distributor.HttpClient wdw()
        {
            return (Jalvavel.Agent.Distributor.HttpClient)cve.xuk(new System.Func<MP2072_fensadex, object>(Jalvavel.Agent.Distributor.HttpClient.Create));
        }

        /// <summary>
        /// The store is passed on as a delegate, so it is obtained only if cvf invokes it.
        /// </summary>
        internal Mm2072_fensadex wdx(System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore)
        {
            return (Mm2072_fensadex)cvf.Create(getConfigurationStore);
        }
    }

    /// <summary>
    /// The holder of the features now held for the product under the vendor name; it enumerates
    /// them. The holder is made on first use.
    /// </summary>
    public object jyo(Iq2072_fensadex productId, object vendorName, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore)
    {
        var registry = (Jalvavel.Agent.Distributor.Internal.CheckoutStorageRegistry)kxt;
        return registry._instances.GetOrAdd(System.Tuple.Create(productId, vendorName), key => registry._checkoutsFactory(key, getConfigurationStore));
    }

    /// <summary>
    /// Reached through ML2072_fensadex.iwm. The selector receives an array of feature-name sets and
    /// returns a sequence of names.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void jyr(Iq2072_fensadex productId, object vendorName, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore, System.Func<System.Collections.Generic.ISet<string>[], System.Collections.Generic.IEnumerable<string>> selector)
    {
        object[] args = new object[] { productId, vendorName, getConfigurationStore, selector };
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "8cb9aa6f275e4fc5b852fd651b201aae", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// Mf2072_fensadex.icz calls this with the vendor name it is given.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void jys(Iq2072_fensadex productId, object vendorName, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStore)
    {
        object[] args = new object[] { productId, vendorName, getConfigurationStore };
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "64b1b5738453400e9635a831f0d5f4eb", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void System.IDisposable.Dispose()
    {
        object[] args = new object[0];
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "2389f5f10f65414daa97cfc6e3e71389", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// Has the EventHandler shape, so it can be attached to any event that uses plain EventArgs.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void jyt(object sender, System.EventArgs e)
    {
        object[] args = new object[] { sender, e };
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "bf1d78cfd006418ebbd909adc310e757", "5B59B2D078E9393913663909D4FC55A3", args, (System.Type[])null, (System.Type[])null);
    }
}
