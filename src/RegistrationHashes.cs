/*
 * Builds a dictionary of byte arrays that describes a registration. It draws on the arguments
 * (organization, account, product, pre-release flag, optional proxy, provider) and on the current
 * process's user name and domain. Each input goes through one or two of three encodings and is
 * stored under a fixed key. Then every stored value is replaced by the result of Mask. The
 * encodings and the mask all go through PermutedExecutionServices.ExecuteMethod, each chosen by an
 * identifier string. The XorMask helper is not called from Create.
 */
using Jalvavel.Agent.Core.Execution;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

internal static class RegistrationHashes
{
    /// <summary>
    /// Overload without a provider: it forwards string.Empty, so the provider entry is still added.
    /// </summary>
    internal static IDictionary<string, byte[]> Create(
      string organization,
      Tuple<string, string> account,
      Tuple<string, string, string> product,
      bool isPreRelease,
      Tuple<string, int> proxy)
    {
        return Create(organization, account, product, isPreRelease, proxy, string.Empty);
    }

    internal static IDictionary<string, byte[]> Create(
      string organization,
      Tuple<string, string> account,
      Tuple<string, string, string> product,
      bool isPreRelease,
      Tuple<string, int> proxy,
      string provider)
    {
        // The tuples are read by position: product is (vendor, product name, version) and account
        // is (account name, host identifier). A null product or account throws
        // NullReferenceException here.
        string vendor = product.Item1;
        string productName = product.Item2;
        string version = product.Item3;
        string accountName = account.Item1;
        string hostIdentifier = account.Item2;
        // User name and domain come from the running process, not from the arguments, so two users
        // calling with equal arguments get different entries.
        string userName = Environment.UserName;
        string domain = Environment.UserDomainName;
        // Entries are added with Add rather than the indexer, so a repeated key would throw
        // ArgumentException instead of silently overwriting an entry.
        Dictionary<string, byte[]> hashes = new Dictionary<string, byte[]>();
        hashes.Add("35a5f1d7b06d42efbad339ac16844c32", EncodeKeyed(organization, ""));
        hashes.Add("c5a3a9b4e4e242c996134fc746291c5c", EncodeVariant(accountName, ""));
        hashes.Add("65a9f3f74d9c4413acffa15dc16157b3", Encode(userName));
        hashes.Add("57f64512e33e47cbac1e1580fe7bb998", EncodeKeyed(userName, "e74238d3cd2f4ed6aa9da09eb964d8b1"));
        hashes.Add("43d05b43ca0a4de38fa73c2bc88af4be", Encode(domain));
        hashes.Add("56c9ddbc58c44911900cca2fdeca7f6a", EncodeKeyed(domain, "d275f82a8fe7499d9e18ef1a35db0822"));
        hashes.Add("e9678e9483f04db987d66967c7adbc94", Encode(hostIdentifier));
        hashes.Add("7435617b663e43eda05a7773cb37b982", EncodeKeyed(hostIdentifier, ""));
        hashes.Add("bbd3ff5552da4848acc410d709819851", Encode(vendor));
        hashes.Add("8e734fcdcf5940e0adc50c993f397af5", Encode(productName));
        hashes.Add("55339e37d96c4e64b8a5e56b9b88d93b", Encode(version));
        hashes.Add("8079cccae99446f8bee43aB24432be73", Encode(provider));
        // The four proxy entries exist only when proxy is given: a null proxy yields 13 entries, a
        // non-null one yields 17.
        if (proxy != null)
        {
            string proxyHost = proxy.Item1;
            // The port is formatted with the invariant culture, so its text does not depend on the
            // thread's current culture.
            string proxyPort = proxy.Item2.ToString(CultureInfo.InvariantCulture);
            hashes.Add("3e73bd6ae0034c53b6b873e18279090b", EncodeKeyed(proxyHost, ""));
            hashes.Add("e560f1a0941c43fd8312a5a2b533fd25", Encode(proxyHost));
            hashes.Add("6ffd988e0ad945ae95358e4c19ef50dd", Encode(proxyPort));
            hashes.Add("42424a2abca244a6b7129dc3e5432018", EncodeKeyed(proxyPort, ""));
        }
        // The pre-release flag is encoded as the text "True" or "False".
        hashes.Add("ef2c3ffa76cb457784101f0530a60e4c", Encode(isPreRelease.ToString(CultureInfo.InvariantCulture)));
        // The keys are copied to an array first, so the loop does not change the collection it
        // enumerates. Masking runs only after every entry exists, so each value, proxy ones
        // included, is masked exactly once.
        foreach (string key in hashes.Keys.ToArray())
            hashes[key] = Mask(hashes[key]);
        return hashes;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static byte[] EncodeKeyed(string value, string key)
    {
        // The call passes a null first argument, an identifier for this routine and an identifier
        // shared by all four wrappers, with value and key as arguments. The result is cast to
        // byte[], so any other return type throws InvalidCastException.
        return (byte[])(PermutedExecutionServices.ExecuteMethod(
            null,
            "b49239ec395b4a6db6a54ca94cbd8a3e",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { value, key },
            null,
            null));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static byte[] EncodeVariant(string value, string suffix)
    {
        return (byte[])(PermutedExecutionServices.ExecuteMethod(
            null,
            "67ab529ff4d34b4380b6bdb2cbf3011b",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { value, suffix },
            null,
            null));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static byte[] Encode(string value)
    {
        return (byte[])(PermutedExecutionServices.ExecuteMethod(
            null,
            "c37761ae07ab4a1ab4119a79cf6a0eea",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { value },
            null,
            null));
    }

    /// <summary>
    /// Used only in the last step of Create; its result replaces the input under the same key.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static byte[] Mask(byte[] data)
    {
        return (byte[])(PermutedExecutionServices.ExecuteMethod(
            null,
            "855850e82ff94ba09794e4f94f400475",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { data },
            null,
            null));
    }

    private sealed class XorMask
    {
        public byte key;

        /// <summary>
        /// XOR with the same key twice gives back the input: 0x41 ^ 0x2F = 0x6E, and 0x6E ^ 0x2F =
        /// 0x41.
        /// </summary>
        internal byte Apply(byte value)
        {
            return (byte)(value ^ key);
        }
    }
}
