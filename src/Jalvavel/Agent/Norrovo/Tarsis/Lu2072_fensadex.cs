/*
 * License information created by the static fqo from a product triple, an instance string and an
 * Ly2072_fensadex. The factory and all three read-only properties dispatch to
 * PermutedExecutionServices.ExecuteMethod, the properties with the instance itself as target, so
 * each property read makes a new call. The cqn extension turns an instance into its dictionary
 * form.
 */
using System;
using System.Runtime.Versioning;
using Norrovo.Distributor.Contracts;
using Norrovo.Distributor.Contracts.Client;
using BootstrapProtocol = Norrovo.Distributor.Contracts.Client.BootsTrapProtocol;
using Jalvavel.Agent.Norrovo.Distributor.Serializer;
using System.Linq.Expressions;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Norrovo.Internal;
using RegistryListenerServer		= Jalvavel.Agent.Norrovo.Server.RegistryListener;
using RegistryListenerClient		= Jalvavel.Agent.Norrovo.Client.RegistryListener;

namespace Jalvavel.Agent.Norrovo.Tarsis
{
	public sealed class Lu2072_fensadex
	{
		/// <summary>
		/// These untyped fields have no initializers, so an instance made with the public
		/// parameterless constructor starts with all three null.
		/// </summary>
		public object tes;
		public object tet;
		public object teu;
		
		public Lu2072_fensadex()
		{
			
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static Lu2072_fensadex fqo(Tuple<string, string, string> nproductInformation, string ninstance, Ly2072_fensadex nimport)
		{
			return (Lu2072_fensadex)PermutedExecutionServices.ExecuteMethod(null, "0087b57a3b2e4e1c89a4a065628c0efc", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { nproductInformation, ninstance, nimport },null,null);
		}
		
		public string qoj
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Cast to string, so a null result passes through and any other type throws
				// InvalidCastException.
				return (string)PermutedExecutionServices.ExecuteMethod(this, "50e5823bbfe8469c9e3f08590cf64699", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] {},null,null);
			}
		}
		
		public Tuple<string, string, string> qok
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Cast to a three-string tuple, so a null result passes through and any other type
				// throws InvalidCastException.
				return (Tuple<string, string, string>)PermutedExecutionServices.ExecuteMethod(this, "2ee0543c5b3a4945981e100f7fcdc211", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] {},null,null);
			}
		}
		
		public string qol
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// Each read dispatches again, so two reads can differ if the dispatched code
				// returns different values.
				return (string)PermutedExecutionServices.ExecuteMethod(this, "a29adda63b2f4bc89d3ec50bee2d51b1", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] {},null,null);
			}
		}
	}
}
