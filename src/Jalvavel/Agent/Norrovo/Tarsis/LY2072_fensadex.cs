/*
 * Extension method that turns a Lu2072_fensadex into a dictionary of string keys and byte arrays.
 * It dispatches to PermutedExecutionServices.ExecuteMethod with a null target because the method
 * is static, and the license object travels as the only argument.
 */
using System.Collections.Generic;
using System.Runtime.Versioning;
using Norrovo.Distributor.Contracts;
using Norrovo.Distributor.Contracts.Client;
using BootstrapProtocol = Norrovo.Distributor.Contracts.Client.BootsTrapProtocol;
using Jalvavel.Agent.Norrovo.Distributor.Serializer;
using System.Linq.Expressions;
using Jalvavel.Agent.Core.Execution;
using RegistryListenerServer		= Jalvavel.Agent.Norrovo.Server.RegistryListener;
using RegistryListenerClient		= Jalvavel.Agent.Norrovo.Client.RegistryListener;

namespace Jalvavel.Agent.Norrovo.Tarsis
{
	public static class LY2072_fensadex
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static IDictionary<string, byte[]> cqn(this Lu2072_fensadex nlicenseInformation)
		{
			// Because this is an extension method, it can be called as info.cqn(), and a null
			// receiver is not rejected here but passed along as the argument.
			return (IDictionary<string, byte[]>)PermutedExecutionServices.ExecuteMethod(null, "4cfd64bd06b3421e98259b53a90065e0", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { nlicenseInformation },null,null);
		}
	}
}
