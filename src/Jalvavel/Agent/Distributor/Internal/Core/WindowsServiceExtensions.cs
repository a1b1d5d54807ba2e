/*
 * Reads a Windows service description string through a native query and returns null when the
 * query fails.
 */
using System;
using System.Runtime.InteropServices;
using static Jalvavel.Agent.Distributor.Internal.Core.NativeMethods;

namespace Jalvavel.Agent.Distributor.Internal.Core
{
    static class WindowsServiceExtensions
    {
        private static object state;

        static string GetWindowsDescription()
        {
            IntPtr pBuffer;
            int dwBytesNeeded;
            IntPtr hSCManager = IntPtr.Zero;

            if (QueryServiceStatus(hSCManager, -1, 10, out pBuffer, out dwBytesNeeded))
            {
                // The text is copied into a managed string before LocalFree releases the native
                // buffer, so the returned value stays valid after the free.
                string result = Marshal.PtrToStringAuto(pBuffer);
                LocalFree(pBuffer);
                return result;
            }

            return null;
        }
    }
}
