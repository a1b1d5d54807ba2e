using Jalvavel.Agent.Core.Execution;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

internal static class Wf2080_fensadex
{
    internal static IDictionary<string, byte[]> kcn(
      string ds,
      Tuple<string, string> dt,
      Tuple<string, string, string> du,
      bool dv,
      Tuple<string, int> dw)
    {
        return Wf2080_fensadex.kco(ds, dt, du, dv, dw, string.Empty);
    }

    internal static IDictionary<string, byte[]> kco(
      string dx,
      Tuple<string, string> dy,
      Tuple<string, string, string> dz,
      bool ea,
      Tuple<string, int> eb,
      string ec)
    {
        string tripleFirst = dz.Item1;
        string tripleSecond = dz.Item2;
        string tripleThird = dz.Item3;
        string pairFirst = dy.Item1;
        string pairSecond = dy.Item2;
        string userName = Environment.UserName;
        string domain = Environment.UserDomainName;
        Dictionary<string, byte[]> dictionary = new Dictionary<string, byte[]>();
        dictionary.Add("35a5f1d7b06d42efbad339ac16844c32", Wf2080_fensadex.kcp(dx, ""));
        dictionary.Add("c5a3a9b4e4e242c996134fc746291c5c", Wf2080_fensadex.kcq(pairFirst, ""));
        dictionary.Add("65a9f3f74d9c4413acffa15dc16157b3", Wf2080_fensadex.kcr(userName));
        dictionary.Add("57f64512e33e47cbac1e1580fe7bb998", Wf2080_fensadex.kcp(userName, "e74238d3cd2f4ed6aa9da09eb964d8b1"));
        dictionary.Add("43d05b43ca0a4de38fa73c2bc88af4be", Wf2080_fensadex.kcr(domain));
        dictionary.Add("56c9ddbc58c44911900cca2fdeca7f6a", Wf2080_fensadex.kcp(domain, "d275f82a8fe7499d9e18ef1a35db0822"));
        dictionary.Add("e9678e9483f04db987d66967c7adbc94", Wf2080_fensadex.kcr(pairSecond));
        dictionary.Add("7435617b663e43eda05a7773cb37b982", Wf2080_fensadex.kcp(pairSecond, ""));
        dictionary.Add("bbd3ff5552da4848acc410d709819851", Wf2080_fensadex.kcr(tripleFirst));
        dictionary.Add("8e734fcdcf5940e0adc50c993f397af5", Wf2080_fensadex.kcr(tripleSecond));
        dictionary.Add("55339e37d96c4e64b8a5e56b9b88d93b", Wf2080_fensadex.kcr(tripleThird));
        dictionary.Add("8079cccae99446f8bee43aB24432be73", Wf2080_fensadex.kcr(ec));
        Dictionary<string, byte[]> hashes = dictionary;
        if (eb != null)
        {
            string extraName = eb.Item1;
            string extraNumber = eb.Item2.ToString((IFormatProvider)CultureInfo.InvariantCulture);
            hashes.Add("3e73bd6ae0034c53b6b873e18279090b", Wf2080_fensadex.kcp(extraName, ""));
            hashes.Add("e560f1a0941c43fd8312a5a2b533fd25", Wf2080_fensadex.kcr(extraName));
            hashes.Add("6ffd988e0ad945ae95358e4c19ef50dd", Wf2080_fensadex.kcr(extraNumber));
            hashes.Add("42424a2abca244a6b7129dc3e5432018", Wf2080_fensadex.kcp(extraNumber, ""));
        }
        hashes.Add("ef2c3ffa76cb457784101f0530a60e4c", Wf2080_fensadex.kcr(ea.ToString((IFormatProvider)CultureInfo.InvariantCulture)));
        foreach (string key in (hashes.Keys as IEnumerable<string>).ToArray())
            hashes[key] = Wf2080_fensadex.kct(hashes[key]);
        return (IDictionary<string, byte[]>)hashes;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static byte[] kcp(string ed, string ee)
    {
        return (byte[])(PermutedExecutionServices.ExecuteMethod(
            null,
            "b49239ec395b4a6db6a54ca94cbd8a3e",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { ed, ee },
            null,
            null));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static byte[] kcq(string ef, string eg)
    {
        return (byte[])(PermutedExecutionServices.ExecuteMethod(
            null,
            "67ab529ff4d34b4380b6bdb2cbf3011b",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { ef, eg },
            null,
            null));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static byte[] kcr(string eh)
    {
        return (byte[])(PermutedExecutionServices.ExecuteMethod(
            null,
            "c37761ae07ab4a1ab4119a79cf6a0eea",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { eh },
            null,
            null));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static byte[] kct(byte[] ei)
    {
        return (byte[])(PermutedExecutionServices.ExecuteMethod(
            null,
            "855850e82ff94ba09794e4f94f400475",
            "DFFB51F3B7534C9886051B12E82AB749",
            new object[] { ei },
            null,
            null));
    }

    private sealed class Wh2080_fensadex
    {
        public byte cku;

        internal byte yyb(byte ej)
        {
            return (byte)((uint)ej ^ (uint)this.cku);
        }
    }
}
