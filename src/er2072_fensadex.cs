using Jalvavel.Agent.Storage.Internal;
using System.ComponentModel.Composition;

[Export]
public class er2072_fensadex
{
    public readonly object yib;

    [ImportingConstructor]
    public er2072_fensadex([Import("dc", AllowDefault = true)] object imported)
    {
        yib = imported;
    }

    public sealed class eK2072_fensadex
    {
        public IInternalConfigurationStore bxr;
        public Lp2072_fensadex ovn()
        {
            // The checkout files live in the configuration store's folder "0"; the folder must
            // exist or Lb2072_fensadex throws.
            return new Lb2072_fensadex(bxr.GetFolder("0"));
        } // ovn
    } // eK2072_fensadex
} // er2072_fensadex
