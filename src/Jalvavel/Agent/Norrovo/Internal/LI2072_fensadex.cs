/*
 * MEF-exported implementation of IDistributorsContext that answers connection, vendor, version,
 * health and pooled-feature queries for a base Uri, each by forwarding to
 * PermutedExecutionServices.ExecuteMethod and casting the result. The nested serializable class
 * supplies stateless methods to read a health flag, fetch pool features from service information
 * and split each product entry into a key tuple and its feature arrays. Static delegate fields of
 * matching types and one shared instance, qel, sit beside those methods.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Versioning;
using System.ComponentModel.Composition;
using static Jalvavel.Agent.Util.Predicates;
using Jalvavel.Agent.Internal;
using System.ServiceModel;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Distributor;
using Norrovo.Distributor.Contracts.Client.Diagnostics;
using ContractProductId = Norrovo.Distributor.Contracts.ProductId;

namespace Jalvavel.Agent.Norrovo.Internal
{
	[System.ComponentModel.Composition.Export("IDistributorsContext", typeof(object))]
	[System.ComponentModel.Composition.ExportMetadata("PermutationId", "fensadex-4.1.2072.29")]
	public sealed class LI2072_fensadex : IDistributorsContext, IHideObjectMembers
	{
		private const string pti = "3.2.1946";
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		bool IDistributorsContext.CanConnect(Uri baseUri)
		{
			// The returned object is unboxed to bool, so a null result throws
			// NullReferenceException and a non-bool result throws InvalidCastException.
			return (bool)PermutedExecutionServices.ExecuteMethod(this, "17ff5277b4504d1e9114d7ff1cda166c", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { baseUri },null,null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		string IDistributorsContext.VendorName(Uri baseUri)
		{
			// The result is cast to string, so null passes through while any other type throws
			// InvalidCastException.
			return (string)PermutedExecutionServices.ExecuteMethod(this, "35b44299cd134cbc8467cedd4e1230cc", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { baseUri },null,null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		string IDistributorsContext.ServiceVersion(Uri baseUri)
		{
			return (string)PermutedExecutionServices.ExecuteMethod(this, "95b2314a2d994bddb77be6381432ddb9", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { baseUri },null,null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		bool IDistributorsContext.IsServiceHealthy(Uri baseUri)
		{
			return (bool)PermutedExecutionServices.ExecuteMethod(this, "cab23e450113496da1411e4c829e4d38", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { baseUri },null,null);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		IDictionary<Tuple<string, string>, string[][]> IDistributorsContext.PoolFeatures(Uri baseUri)
		{
			// The dictionary is cast back from object, so a result of any other dictionary shape
			// throws InvalidCastException.
			return (IDictionary<Tuple<string, string>, string[][]>)PermutedExecutionServices.ExecuteMethod(this, "009a934963574593a41b085a7f69b7f1", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { baseUri },null,null);
		}
		
		public LI2072_fensadex()
		{
			
		}
		
		/// <summary>
		/// Explicit IHideObjectMembers member. The plain GetType call inside binds to the inherited
		/// object.GetType rather than back to this member, so it does not recurse.
		/// </summary>
		Type IHideObjectMembers.GetType()
		{
			return GetType();
		}
		[Serializable]
		public sealed class LV2072_fensadex
		{
			/// <summary>
			/// These static delegates start null until assigned, and each matches the signature of
			/// one instance method below: qem sxz, qen sya, qeo syb, qep syc.
			/// </summary>
			public static Func<IServiceHealth, bool> qem;
			public static Func<IServiceInformation, IDictionary<ContractProductId, string[][]>> qen;
			public static Func<KeyValuePair<ContractProductId, string[][]>, Tuple<string, string>> qeo;
			public static Func<KeyValuePair<ContractProductId, string[][]>, string[][]> qep;
			/// <summary>
			/// One shared instance is enough because the class holds no instance state.
			/// </summary>
			public static readonly LV2072_fensadex qel = new LV2072_fensadex();
			
			public LV2072_fensadex()
			{
				
			}
			
			public bool sxz(IServiceHealth nhealth)
			{
				// Reports health exactly as nhealth.IsHealthy does.
				return nhealth.IsHealthy();
			}
			
			public IDictionary<ContractProductId, string[][]> sya(IServiceInformation ninformation)
			{
				return ninformation.PoolFeatures();
			}
			
			public Tuple<string, string> syb(KeyValuePair<ContractProductId, string[][]> npair)
			{
				// Only the key is used, and Lt2072_fensadex.yck turns the product id into the
				// string pair.
				return Lt2072_fensadex.yck(npair.Key);
			}
			
			public string[][] syc(KeyValuePair<ContractProductId, string[][]> npair)
			{
				// Returns the stored array reference, not a copy, so a change made by the caller
				// is also seen through the source pair.
				return npair.Value;
			}
		}
	}
}
