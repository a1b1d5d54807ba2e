/*
 * Reports whether the process counts as administrator. Off Windows it returns false at once; on
 * Windows it runs a native access check and maps the outcome to true, false or an exception.
 */
using System.Runtime.InteropServices;
using static System.Runtime.InteropServices.RuntimeInformation;

namespace Jalvavel.Agent.Distributor.Internal.Core
{
    static class IsAdmin
    {
        internal static bool IsAdministrator()
        {
            if (!IsOSPlatform(OSPlatform.Windows))
            {
                return false;
            }

            var tokenIdentifier = new TOKEN_INFORMATION_CLASS { Value = (uint)Marshal.SizeOf(typeof(TOKEN_INFORMATION_CLASS)), Name = 1 };

            ulong allocated = NativeMethods.AllocateSid(0, 128, 1);

            if (NativeMethods.CheckAccessToken(ref tokenIdentifier, 128, allocated))
                return true;

            var lastError = Marshal.GetLastWin32Error();
            // One specific Win32 error code counts as a plain no. Any other failure becomes a
            // Win32Exception carrying that code.
            if (lastError == 1150) return false;

            throw new System.ComponentModel.Win32Exception(lastError);
        }
    }
}
