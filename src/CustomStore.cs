/// <summary>
/// Exports a shared ICustomStore that answers Ii2072_fensadex.EnumerateLicenses from the checkouts
/// that CheckoutsManager holds. The constructor keeps the manager and the ambient-instance delegate
/// in object fields. Each lookup calls that delegate to get the vendor name key, fetches or creates
/// the product's Checkouts holder, and wraps every licence content for the feature as a
/// StoreLicense paired with its bytes.
/// </summary>
[System.Composition.ExportAttribute("ICustomStore", typeof(object))]
[System.Composition.ExportMetadataAttribute("PermutationId", (object)"fensadex-4.1.2072.29")]
[System.Composition.ExportMetadataAttribute("TypeId", (object)"2b5ad4a252b84cba9a06f1ffa3542c44")]
[System.Composition.SharedAttribute]
internal sealed class CustomStore : Ii2072_fensadex
{
    /// <summary>
    /// Holds the CheckoutsManager. Because the field is typed object, each use casts it back.
    /// </summary>
    private object checkoutsManager;
    /// <summary>
    /// Holds the Func&lt;object&gt; itself, not its result, so the ambient instance is read anew on
    /// every EnumerateLicenses call.
    /// </summary>
    private object ambientInstance;

    [System.Composition.ImportingConstructorAttribute]
    public CustomStore(CheckoutsManager manager, Jalvavel.Agent.Distributor.Core.Instancing instancing) : this(manager, new System.Func<object>(instancing.AmbientInstance))
    {
    }

    private CustomStore(CheckoutsManager manager, System.Func<object> getAmbientInstance)
    {
        Initialize(manager, getAmbientInstance);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Initialize(CheckoutsManager manager, System.Func<object> getAmbientInstance)
    {
        object[] args = new object[] { manager, getAmbientInstance };
        Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "f095244de2c34737b846e1f856af11ee", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    [Jalvavel.Agent.Core.Execution.PermutedMethod("f095244de2c34737b846e1f856af11ee")]
    private void InitializeBody(CheckoutsManager manager, System.Func<object> getAmbientInstance)
    {
        checkoutsManager = manager;
        ambientInstance = getAmbientInstance;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    System.Collections.Generic.IEnumerable<System.Tuple<object, byte[]>> Ii2072_fensadex.EnumerateLicenses(Iq2072_fensadex productId, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStoreOrDefault, string feature)
    {
        object[] args = new object[] { productId, getConfigurationStoreOrDefault, feature };
        return (System.Collections.Generic.IEnumerable<System.Tuple<object, byte[]>>)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "0f1c743328764d7f97411c0441f4fcb5", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// Each verified configuration held for the product that enables the feature, with the licence
    /// that checks it again.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("0f1c743328764d7f97411c0441f4fcb5")]
    private System.Collections.Generic.IEnumerable<System.Tuple<object, byte[]>> EnumerateLicensesBody(Iq2072_fensadex productId, System.Func<Jalvavel.Agent.Storage.Internal.IInternalConfigurationStore> getConfigurationStoreOrDefault, string feature)
    {
        // The ambient instance is passed as the vendor name, so holders are keyed by the product
        // together with that instance.
        var holder = (Checkouts)((CheckoutsManager)checkoutsManager).GetCheckouts(productId, ((System.Func<object>)ambientInstance)(), getConfigurationStoreOrDefault);
        // ToArray runs the query at once, so holder.Licenses is enumerated once here and callers
        // get a fixed snapshot. Each StoreLicense refers to the same byte array as the tuple's
        // second item.
        return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select(holder.Licenses(feature), content => System.Tuple.Create<object, byte[]>(new StoreLicense { configuration = content, feature = feature }, content)));
    }
}
