/// <summary>
/// Names a contract by the full name of its type, namespace included.
/// </summary>
internal class ContractNameResolver {
    internal string Resolve<TContract>() {
        return typeof(TContract).FullName;
    }
}
