/// <summary>
/// Reads a product's checkout from an ICheckoutStorage. Item "1" marks that a checkout exists, and
/// item "2" holds the content that FeatureLease.Read parses for enabled feature names and an expiry
/// date. GetFeatures and GetValidUntil call ExecuteMethod with no arguments and the ids carried by
/// the PermutedMethod attributes on GetFeaturesBody and GetValidUntilBody. Each call loads and
/// parses item "2" again, so nothing is cached between calls.
/// </summary>
internal sealed class CheckoutFiles
{
    internal readonly Jalvavel.Agent.Distributor.ICheckoutStorage storage;

    public CheckoutFiles(Jalvavel.Agent.Distributor.ICheckoutStorage storage)
    {
        this.storage = storage;
    }

    public bool HasCheckout()
    {
        return storage.Contains("1");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public System.Collections.Generic.ISet<string> GetFeatures()
    {
        object[] args = new object[0];
        return (System.Collections.Generic.ISet<string>)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "a1b6b8bb53c245aca9fc6c9b695bc4be", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public System.DateTime GetValidUntil()
    {
        object[] args = new object[0];
        return (System.DateTime)Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(this, "6d79c92c40aa415ca5facc9556631cbf", "5B993C33CA134E8407C89831BB654F08", args, (System.Type[])null, (System.Type[])null);
    }

    /// <summary>
    /// The enabled features of the checkout content, item "2".
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("a1b6b8bb53c245aca9fc6c9b695bc4be")]
    private System.Collections.Generic.ISet<string> GetFeaturesBody()
    {
        // A null Features array counts as empty and gives an empty set. Duplicate enabled names
        // collapse into one entry.
        return new System.Collections.Generic.HashSet<string>(System.Linq.Enumerable.Select(System.Linq.Enumerable.Where(FeatureLease.Read(LoadContent()).Features ?? new FeatureEntry[0], feature => feature.Enabled), feature => feature.Name));
    }

    /// <summary>
    /// When the checkout content, item "2", expires.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("6d79c92c40aa415ca5facc9556631cbf")]
    private System.DateTime GetValidUntilBody()
    {
        return FeatureLease.Read(LoadContent()).Expires;
    }

    public byte[] LoadContent()
    {
        // Both body methods read through here, so changing this key changes what they parse.
        return storage.Load("2");
    }
}
