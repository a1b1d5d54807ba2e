/*
 * Implements eG2072_fensadex, with tmw, gyz and gza going through PermutedExecutionServices; hct
 * is used as the eQ2072_fensadex client, hcu as the Lu2072_fensadex token and hcw as the string
 * given to validators. The nested ej2072_fensadex and eW2072_fensadex each pair a fetch step with
 * a check step. The fetch step stores its exception in a field and returns null, and the check
 * step judges the fetched bytes.
 */
using System;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Distributor;

public sealed class eu2072_fensadex : eG2072_fensadex
{
    public object hct;
    public object hcu;
    public object hcv;
    public object hcw;
    [MethodImpl(MethodImplOptions.NoInlining)]
    Tuple<bool, object> eG2072_fensadex.tmw(Func<byte[], string, bool> isValid)
    {
        return (Tuple<bool, object>)PermutedExecutionServices.ExecuteMethod(this, "d4717021a2c7467e93f09a3351061f59", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { isValid });
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private byte[] gyz()
    {
        return (byte[])PermutedExecutionServices.ExecuteMethod(this, "d489f2f62d154296aa1e55ed99aec3d2", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] gza()
    {
        return (byte[])PermutedExecutionServices.ExecuteMethod(this, "2916c76eb63445f2ad098a7b39c6c59c", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0]);
    }
    object eG2072_fensadex.yyy
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get;
    }

    [Serializable]
    public sealed class eY2072_fensadex
    {
        public static readonly eY2072_fensadex b = new eY2072_fensadex();
        public static Func<byte[], bool> d;
        public bool asq(byte[] data)
        {
            // Accepts every input, null included.
            return true;
        }
    } // eY2072_fensadex
    public sealed class ej2072_fensadex
    {
        public bool gqf;
        public eu2072_fensadex gqg;
        public string[] gqh;
        public Exception gqi;
        public bool hfy(byte[] data)
        {
            // With gqf set, hfz returns an empty array on success and null on failure, so this is
            // true only when that moy call failed.
            return data == null && gqf;
        }
        public byte[] hfz()
        {
            try
            {
                // When gqf is set, moy is called only for its effect, and an empty non-null array
                // is returned so that success differs from the null returned on failure; otherwise
                // mpa's bytes for the names in gqh are returned.
                if (gqf)
                {
                    ((eQ2072_fensadex)gqg.hct).moy((Lu2072_fensadex)gqg.hcu);
                    byte[] a = new byte[0];
                    return a;
                }
                return ((eQ2072_fensadex)gqg.hct).mpa((Lu2072_fensadex)gqg.hcu, gqh);
            }
            catch (Exception e)
            {
                // The exception is kept in gqi for the caller to read, and the null return signals
                // the failure.
                gqi = e;
                return null;
            }
        }
    } // ej2072_fensadex
    public sealed class eW2072_fensadex
    {
        public Func<byte[], string, bool> fuy;
        public eu2072_fensadex fuz;
        public bool fva;
        public Exception fvb;
        public bool yms(byte[] data)
        {
            // Null bytes fail without calling fuy; any other bytes are judged by fuy against the
            // string in hcw.
            return data != null && fuy(data, (string)fuz.hcw);
        }
        public byte[] ymt()
        {
            try
            {
                byte[] a = fuz.gyz();
                // fva is cleared only on success, so a failure leaves it as it was.
                fva = false;
                return a;
            }
            catch (Exception e)
            {
                // The failure is recorded, not thrown, as DistributorNotLicensedException with the
                // client's fyo and hcw; a null return tells the caller to look at fvb.
                fvb = new DistributorNotLicensedException(e, ((eQ2072_fensadex)fuz.hct).fyo, (string)fuz.hcw);
                return null;
            }
        }
    } // eW2072_fensadex
} // eu2072_fensadex
