/// <summary>
/// Adds nothing to ContractNameResolver, so contracts still resolve to their full type names.
/// </summary>
internal class DefaultContractNameResolver : ContractNameResolver {
    public DefaultContractNameResolver() {
    }
}
