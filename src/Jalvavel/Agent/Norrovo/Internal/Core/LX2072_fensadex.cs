/*
 * Builds the registration payload, a dictionary from fixed string keys to byte arrays that
 * describe the vendor, configuration, product, current user name and user domain, optional proxy
 * and pre-release flag. Each value comes from one of three encoders: plain, keyed with a salt, or
 * variant. Every entry is then replaced by the output of ohb. Each of the four helpers is a thin
 * entry point that calls PermutedExecutionServices.ExecuteMethod with an id; the private body
 * tagged by PermutedMethod with the same id forwards to RegistrationMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Agent.Core.Execution;
using System.Security.Cryptography;
namespace Jalvavel.Agent.Norrovo.Internal.Core
{
	public static class LX2072_fensadex
	{
		/// <summary>
		/// Convenience overload that supplies string.Empty as the extra value, so the extra entry
		/// is still present in the result.
		/// </summary>
		public static IDictionary<string, byte[]> ogv(string nvendorName, Tuple<string, string> nconfigInformation, Tuple<string, string, string> nproductInformation, bool nisPreRelease, Tuple<string, int> nproxyInformation)
		{
			return ogw(nvendorName, nconfigInformation, nproductInformation, nisPreRelease, nproxyInformation, string.Empty);
		}
		
		public static IDictionary<string, byte[]> ogw(string nvendorName, Tuple<string, string> nconfigInformation, Tuple<string, string, string> nproductInformation, bool nisPreRelease, Tuple<string, int> nproxyInformation, string nextra)
		{
			// The tuple arguments are not checked, so a null nproductInformation or
			// nconfigInformation throws NullReferenceException here. A null nproxyInformation is
			// allowed and only skips the proxy entries.
			string nproductName = nproductInformation.Item1;
			string noemId = nproductInformation.Item2;
			string nversion = nproductInformation.Item3;
			string nconfigName = nconfigInformation.Item1;
			string nconfigValue = nconfigInformation.Item2;
			// The collection initializer calls Add for each pair, so two equal keys would throw
			// ArgumentException. The user name, domain and config value each appear twice, once
			// plain-encoded and once keyed, with their own salts.
			var nresult = new Dictionary<string, byte[]>
			{
				{ "35a5f1d7b06d42efbad339ac16844c32", ogx(nvendorName, "") },
				{ "c5a3a9b4e4e242c996134fc746291c5c", EncodeVariant(nconfigName, "") },
				{ "65a9f3f74d9c4413acffa15dc16157b3", Encode(System.Environment.UserName) },
				{ "57f64512e33e47cbac1e1580fe7bb998", ogx(System.Environment.UserName, "e74238d3cd2f4ed6aa9da09eb964d8b1") },
				{ "43d05b43ca0a4de38fa73c2bc88af4be", Encode(System.Environment.UserDomainName) },
				{ "56c9ddbc58c44911900cca2fdeca7f6a", ogx(System.Environment.UserDomainName, "d275f82a8fe7499d9e18ef1a35db0822") },
				{ "e9678e9483f04db987d66967c7adbc94", Encode(nconfigValue) },
				{ "7435617b663e43eda05a7773cb37b982", ogx(nconfigValue, "") },
				{ "bbd3ff5552da4848acc410d709819851", Encode(nproductName) },
				{ "8e734fcdcf5940e0adc50c993f397af5", Encode(noemId) },
				{ "55339e37d96c4e64b8a5e56b9b88d93b", Encode(nversion) },
				{ "8079cccae99446f8bee43aB24432be73", Encode(nextra) },
			};
			// With proxy data the result holds 12 + 4 + 1 = 17 entries once the pre-release flag
			// is added, and without it 12 + 1 = 13.
			if (nproxyInformation != null)
			{
				string nproxyHost = nproxyInformation.Item1;
				// Formatting with the invariant culture keeps the text fixed whatever the
				// machine's regional settings, so port 8080 always becomes "8080".
				string nproxyPort = nproxyInformation.Item2.ToString(System.Globalization.CultureInfo.InvariantCulture);
				nresult.Add("3e73bd6ae0034c53b6b873e18279090b", ogx(nproxyHost, ""));
				nresult.Add("e560f1a0941c43fd8312a5a2b533fd25", Encode(nproxyHost));
				nresult.Add("6ffd988e0ad945ae95358e4c19ef50dd", Encode(nproxyPort));
				nresult.Add("42424a2abca244a6b7129dc3e5432018", ogx(nproxyPort, ""));
			}
			// bool.ToString gives "True" or "False", and the culture argument keeps that text the
			// same on every machine.
			nresult.Add("ef2c3ffa76cb457784101f0530a60e4c", Encode(nisPreRelease.ToString(System.Globalization.CultureInfo.InvariantCulture)));
			// The keys are copied to an array first because assigning through the indexer while
			// enumerating Keys directly can invalidate the enumerator and throw
			// InvalidOperationException.
			foreach (string nkey in nresult.Keys.ToArray())
			{
				// This pass runs after the proxy and pre-release entries are added, so every
				// value, plain or keyed, is replaced by its ohb output before the dictionary is
				// returned.
				nresult[nkey] = ohb(nresult[nkey]);
			}
			return nresult;
		}
		
		/// <summary>
		/// Public entry point for keyed encoding. ExecuteMethod gets the same id that tags ogxBody,
		/// and NoInlining keeps this method as its own call frame.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] ogx(string nvalue, string nsalt)
		{
			return (byte[])PermutedExecutionServices.ExecuteMethod(null, "07acec58cb85473fba315bd09e087ca2", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { nvalue, nsalt },null,null);
		}
		
		/// <summary>
		/// Reached through the matching id, it only forwards the value and salt to
		/// RegistrationMessage.EncodeKeyed.
		/// </summary>
		[PermutedMethod("07acec58cb85473fba315bd09e087ca2")]
		private static byte[] ogxBody(string nvalue, string nsalt)
		{
			return RegistrationMessage.EncodeKeyed(nvalue, nsalt);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static byte[] EncodeVariant(string nvalue, string nsalt)
		{
			return (byte[])PermutedExecutionServices.ExecuteMethod(null, "c75ba3b74c974bddbb42e7c984454eab", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { nvalue, nsalt },null,null);
		}
		
		[PermutedMethod("c75ba3b74c974bddbb42e7c984454eab")]
		private static byte[] EncodeVariantBody(string nvalue, string nsalt)
		{
			return RegistrationMessage.EncodeVariant(nvalue, nsalt);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static byte[] Encode(string nvalue)
		{
			return (byte[])PermutedExecutionServices.ExecuteMethod(null, "3610821812494855b1a93b522426d44f", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { nvalue },null,null);
		}
		
		[PermutedMethod("3610821812494855b1a93b522426d44f")]
		private static byte[] EncodeBody(string nvalue)
		{
			return RegistrationMessage.Encode(nvalue);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static byte[] ohb(byte[] nvalue)
		{
			return (byte[])PermutedExecutionServices.ExecuteMethod(null, "ecc1eb50c36d416981d1bc164fe3136e", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { nvalue },null,null);
		}
		
		[PermutedMethod("ecc1eb50c36d416981d1bc164fe3136e")]
		private static byte[] ohbBody(byte[] nvalue)
		{
			return RegistrationMessage.Mask(nvalue);
		}
		/// <summary>
		/// Nested holder of a single byte, wql, that vhq combines with its input.
		/// </summary>
		public sealed class LH2072_fensadex
		{
			public byte wql;
			
			public LH2072_fensadex()
			{
				
			}
			
			/// <summary>
			/// XOR is its own inverse, so applying vhq twice returns the input: with wql 0x0F, 0x5A
			/// gives 0x55, and 0x55 gives 0x5A back.
			/// </summary>
			public byte vhq(byte value)
			{
				return (byte)(value ^ wql);
			}
		}
	}
}
