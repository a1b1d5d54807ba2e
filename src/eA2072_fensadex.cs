/*
 * Keeps ev2072_fensadex entries in a concurrent dictionary keyed by an I2072_fensadex and object
 * pair, with pgf as the factory that builds an entry from such a key and a configuration-store
 * getter. rkj hands its options, client factory and store factory to PermutedExecutionServices.
 * ed2072_fensadex captures those same three values so that its vbs has pgf's shape, and
 * eT2072_fensadex binds a fixed configuration getter so a key alone is enough to build an entry.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Storage.Internal;

public sealed class eA2072_fensadex
{
    /// <summary>
    /// Entries are keyed by the pair of I2072_fensadex and an object, so each pair shares one
    /// ev2072_fensadex.
    /// </summary>
    public ConcurrentDictionary<Tuple<I2072_fensadex, object>, ev2072_fensadex> pge;
    public Func<Tuple<I2072_fensadex, object>, Func<IInternalConfigurationStore>, ev2072_fensadex> pgf;
    public bool pgg;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static eA2072_fensadex rkj(Ly2072_fensadex options, Func<eQ2072_fensadex> createClient, Func<Func<IInternalConfigurationStore>, LS2072_fensadex> createStore)
    {
        return (eA2072_fensadex)PermutedExecutionServices.ExecuteMethod(null, "1a14fd1414c844b6ae2f87a7670ffb4d", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { options, createClient, createStore });
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static ev2072_fensadex rkk(Func<eQ2072_fensadex> createClient, Tuple<I2072_fensadex, object> key, Func<LS2072_fensadex> getStore, Ly2072_fensadex options)
    {
        return (ev2072_fensadex)PermutedExecutionServices.ExecuteMethod(null, "a3200be9d1d7456cadcfeeab5d758538", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { createClient, key, getStore, options });
    }
    public sealed class eT2072_fensadex
    {
        public eA2072_fensadex pyv;
        public Func<IInternalConfigurationStore> pyw;
        /// <summary>
        /// Delegates to the owning instance's pgf with the stored getter; pyv, its pgf and pyw must
        /// all be set first or this throws NullReferenceException.
        /// </summary>
        public ev2072_fensadex pgv(Tuple<I2072_fensadex, object> key)
        {
            return pyv.pgf(key, pyw);
        }
    }
    public sealed class ed2072_fensadex
    {
        public Func<eQ2072_fensadex> lsl;
        public Func<Func<IInternalConfigurationStore>, LS2072_fensadex> lsm;
        public Ly2072_fensadex lsn;
        public ev2072_fensadex vbs(Tuple<I2072_fensadex, object> key, Func<IInternalConfigurationStore> getConfiguration)
        {
            // The store is not built here: the lambda calls lsm with the getter only when rkk
            // invokes getStore, and again on each further invocation.
            return eA2072_fensadex.rkk(lsl, key, () => lsm(getConfiguration), lsn);
        }
    }
}
