/*
 * Makes one native call with a size-stamped Lo2072_fensadex structure and maps the outcome:
 * success returns true, Win32 error 1150 returns false, and any other error is thrown as
 * Win32Exception.
 */
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using Norrovo.Distributor.Contracts;
using Norrovo.Distributor.Contracts.Client;
using BootstrapProtocol = Norrovo.Distributor.Contracts.Client.BootsTrapProtocol;
using Jalvavel.Agent.Norrovo.Distributor.Serializer;
using System.ComponentModel;
using Jalvavel.Agent.Core.Execution;
using RegistryListenerServer		= Jalvavel.Agent.Norrovo.Server.RegistryListener;
using RegistryListenerClient		= Jalvavel.Agent.Norrovo.Client.RegistryListener;

namespace Jalvavel.Agent.Norrovo.Tarsis
{
	public static class LG2072_fensadex
	{
		public static bool cna()
		{
			// nkd holds the structure's marshalled size, computed at run time so it follows the
			// declared layout.
			var caMessageData2 = new Lo2072_fensadex
			{
				nkd = (uint)Marshal.SizeOf(typeof(Lo2072_fensadex)),
				nkm = 1u
			};
			// The value computed from 0, 128 and 1 is passed to xij together with the same 128.
			ulong subscriberIdSequenceNumber = Lq2072_fensadex.xik(0uL, 128u, 1);
			if (Lq2072_fensadex.xij(ref caMessageData2, 128u, subscriberIdSequenceNumber))
			{
				return true;
			}
			// The error is read right after the failed call, before any other call can overwrite
			// it. It is meaningful only if the native declarations set the last error.
			int lastWin32Error = Marshal.GetLastWin32Error();
			if (lastWin32Error == 1150)
			{
				return false;
			}
			// Any error code other than 1150 is thrown as a Win32Exception, which carries that
			// code.
			throw new Win32Exception(lastWin32Error);
		}
	}
}
