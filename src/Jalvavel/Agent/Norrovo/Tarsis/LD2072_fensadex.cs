/*
 * Calls LO2072_fensadex.lqr with a zero pointer and the arguments -1 and 10, copies the native
 * string it returns into a managed string, and then passes the pointer to lqs. If lqr returns
 * false, the result is null.
 */
using System;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using Norrovo.Distributor.Contracts;
using Norrovo.Distributor.Contracts.Client;
using BootstrapProtocol = Norrovo.Distributor.Contracts.Client.BootsTrapProtocol;
using Jalvavel.Agent.Norrovo.Distributor.Serializer;
using Jalvavel.Agent.Core.Execution;
using RegistryListenerServer		= Jalvavel.Agent.Norrovo.Server.RegistryListener;
using RegistryListenerClient		= Jalvavel.Agent.Norrovo.Client.RegistryListener;

namespace Jalvavel.Agent.Norrovo.Tarsis
{
	public static class LD2072_fensadex
	{
		public static object apb;
		
		public static string tff()
		{
			nint intPtr;
			int cconnected;
			nint adapters = IntPtr.Zero;
			if (LO2072_fensadex.lqr(adapters, -1, 10, out intPtr, out cconnected))
			{
				// The copy is taken before lqs is called because the text is read from the memory
				// intPtr points to. PtrToStringAuto reads it as Unicode on Windows.
				string value = Marshal.PtrToStringAuto(intPtr);
				LO2072_fensadex.lqs(intPtr);
				return value;
			}
			// A false result from lqr leaves intPtr unused and returns null.
			return null;
		}
	}
}
