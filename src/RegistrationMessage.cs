/*
 * Builds the registration message as a dictionary from fixed keys to masked byte values.
 * Organization, account, user, domain, host, product and proxy details are each stored as UTF-8
 * bytes, an HMAC-SHA256 or an upper-cased SHA-256. Every value is then masked with its own random
 * byte. The public encoders each hand their arguments to ExecuteMethod under the identifier that
 * also tags their private body. Those bodies call Encode, so the keyed and hashed values hash
 * exactly the bytes Encode produces.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

internal static class RegistrationMessage {
    internal static System.Collections.Generic.IDictionary<string, byte[]> Create(string organization, System.Tuple<string, string> account, System.Tuple<string, string, string> product, bool isPreRelease, System.Tuple<string, int> proxy) {
        return Create(organization, account, product, isPreRelease, proxy, string.Empty);
    }
    
    internal static System.Collections.Generic.IDictionary<string, byte[]> Create(string organization, System.Tuple<string, string> account, System.Tuple<string, string, string> product, bool isPreRelease, System.Tuple<string, int> proxy, string provider) {
        // The tuples are unpacked by position: product is (vendor, product name, version), account
        // is (account name, host identifier) and proxy is (host, port).
        string vendor = product.Item1;
        string productName = product.Item2;
        string version = product.Item3;
        string accountName = account.Item1;
        string hostIdentifier = account.Item2;
        // Values are gathered first and masked in a second pass. Dictionary.Add throws on a
        // duplicate key, so each key here must stay distinct.
        var values = new System.Collections.Generic.Dictionary<string, byte[]>();
        values.Add("35a5f1d7b06d42efbad339ac16844c32", EncodeKeyed(organization, ""));
        values.Add("c5a3a9b4e4e242c996134fc746291c5c", EncodeVariant(accountName, ""));
        // The user name, domain name and host identifier are each stored twice: once as plain
        // UTF-8 and once HMAC-keyed.
        values.Add("65a9f3f74d9c4413acffa15dc16157b3", Encode(System.Environment.UserName));
        values.Add("57f64512e33e47cbac1e1580fe7bb998", EncodeKeyed(System.Environment.UserName, "e74238d3cd2f4ed6aa9da09eb964d8b1"));
        values.Add("43d05b43ca0a4de38fa73c2bc88af4be", Encode(System.Environment.UserDomainName));
        values.Add("56c9ddbc58c44911900cca2fdeca7f6a", EncodeKeyed(System.Environment.UserDomainName, "d275f82a8fe7499d9e18ef1a35db0822"));
        values.Add("e9678e9483f04db987d66967c7adbc94", Encode(hostIdentifier));
        values.Add("7435617b663e43eda05a7773cb37b982", EncodeKeyed(hostIdentifier, ""));
        values.Add("bbd3ff5552da4848acc410d709819851", Encode(vendor));
        values.Add("8e734fcdcf5940e0adc50c993f397af5", Encode(productName));
        values.Add("55339e37d96c4e64b8a5e56b9b88d93b", Encode(version));
        values.Add("8079cccae99446f8bee43aB24432be73", Encode(provider));
        // The proxy entries appear only when a proxy is given; when proxy is null, the message has
        // no proxy keys.
        if ((proxy != null)) {
            string proxyHost = proxy.Item1;
            // The port is formatted with the invariant culture, so 8080 becomes "8080" on every
            // locale.
            string proxyPort = proxy.Item2.ToString(System.Globalization.CultureInfo.InvariantCulture);
            values.Add("3e73bd6ae0034c53b6b873e18279090b", EncodeKeyed(proxyHost, ""));
            values.Add("e560f1a0941c43fd8312a5a2b533fd25", Encode(proxyHost));
            values.Add("6ffd988e0ad945ae95358e4c19ef50dd", Encode(proxyPort));
            values.Add("42424a2abca244a6b7129dc3e5432018", EncodeKeyed(proxyPort, ""));
        }
        // The boolean becomes the text "True" or "False" before it is encoded.
        values.Add("ef2c3ffa76cb457784101f0530a60e4c", Encode(isPreRelease.ToString(System.Globalization.CultureInfo.InvariantCulture)));
        var message = new System.Collections.Generic.Dictionary<string, byte[]>();
        // Each value is masked on its own, so every entry gets its own random mask byte.
        foreach (string key in values.Keys.ToArray()) {
            message[key] = Mask(values[key]);
        }
        return message;
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static byte[] EncodeKeyed(string value, string key) {
        object[] arguments = new object[2];
        arguments[0] = value;
        arguments[1] = key;
        return ((byte[])(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(null, "f0497ed247da49439d9d7e3f52bbbf14", "5B993C33CA134E8407C89831BB654F08", arguments)));
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static byte[] EncodeVariant(string value, string suffix) {
        object[] arguments = new object[2];
        arguments[0] = value;
        arguments[1] = suffix;
        return ((byte[])(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(null, "c7634d70e1374c28b7870769987700f0", "5B993C33CA134E8407C89831BB654F08", arguments)));
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static byte[] Encode(string value) {
        object[] arguments = new object[1];
        arguments[0] = value;
        return ((byte[])(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(null, "3186071f8e2d40a39faa63cb1d051f68", "5B993C33CA134E8407C89831BB654F08", arguments)));
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal static byte[] Mask(byte[] data) {
        object[] arguments = new object[1];
        arguments[0] = data;
        return ((byte[])(Jalvavel.Agent.Core.Execution.PermutedExecutionServices.ExecuteMethod(null, "ef46e4512f7a4228a3e0d56311eb686f", "5B993C33CA134E8407C89831BB654F08", arguments)));
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("f0497ed247da49439d9d7e3f52bbbf14")]
    private static byte[] EncodeKeyedBody(string value, string key) {
        // The UTF-8 bytes of the key string key the HMAC, and the UTF-8 bytes of the value are
        // hashed; the result is 32 bytes whatever the input length.
        return System.Security.Cryptography.HMACSHA256.HashData(System.Text.Encoding.UTF8.GetBytes(key), Encode(value));
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("c7634d70e1374c28b7870769987700f0")]
    private static byte[] EncodeVariantBody(string value, string suffix) {
        // Null becomes empty, the value is upper-cased invariantly and the suffix is appended
        // unchanged before hashing, so "abc" and "ABC" give the same 32-byte digest.
        return System.Security.Cryptography.SHA256.HashData(Encode(((value ?? string.Empty).ToUpperInvariant() + suffix)));
    }
    
    [Jalvavel.Agent.Core.Execution.PermutedMethod("3186071f8e2d40a39faa63cb1d051f68")]
    private static byte[] EncodeBody(string value) {
        // A null value encodes exactly like an empty one instead of throwing.
        return System.Text.Encoding.UTF8.GetBytes((value ?? string.Empty));
    }
    
    /// <summary>
    /// The first byte is a random mask; every byte of the data follows, XORed with it.
    /// </summary>
    [Jalvavel.Agent.Core.Execution.PermutedMethod("ef46e4512f7a4228a3e0d56311eb686f")]
    private static byte[] MaskBody(byte[] data) {
        // GetInt32(1, 256) returns a value from 1 to 255, so the mask is never zero and every data
        // byte is changed.
        byte mask = ((byte)(System.Security.Cryptography.RandomNumberGenerator.GetInt32(1, 256)));
        // An empty input yields a one-byte result that holds only the mask.
        byte[] masked = new byte[(data.Length + 1)];
        masked[0] = mask;
        // Example: data {0x41, 0x42} with mask 0x0F gives {0x0F, 0x4E, 0x4D}; XORing bytes 1
        // onward with byte 0 restores the data.
        for (int i = 0; (i < data.Length); i = (i + 1)) {
            masked[(i + 1)] = ((byte)((data[i] ^ mask)));
        }
        return masked;
    }
}
