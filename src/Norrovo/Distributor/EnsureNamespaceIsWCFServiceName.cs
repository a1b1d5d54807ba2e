namespace Norrovo.Distributor
{
    /// <summary>
    /// Maps a service contract type to the name used to address its service.
    /// </summary>
    public class EnsureNamespaceIsWCFServiceName
    {
        internal string Recognise<TServiceType>()
        {
            // Returns the full name, including the namespace, and never just the short type name.
            return typeof(TServiceType).FullName;
        }
    }

    internal class ServiceNameResolver : EnsureNamespaceIsWCFServiceName
    {
    }
}
