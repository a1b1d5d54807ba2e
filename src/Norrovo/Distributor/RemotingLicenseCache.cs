/*
 * Read-only views over license data whose values sit in public fields. Each property getter passes
 * the instance and an identifier to PermutedExecutionServices.ExecuteMethod. A private method
 * tagged with a PermutedMethod attribute of that same identifier returns the matching field
 * unchanged, so a getter reflects any later write to its public field. Getters for value types
 * (DateTime, int, bool) receive the result as object and unbox it.
 * LicenseFeatureExtensions.Describe follows the same pattern and builds its text from a feature's
 * Name and Enabled getters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;

namespace Norrovo.Distributor
{
    public class RemotingLicenseCache
    {
        /// <summary>
        /// ResponseParameters returns this jagged array itself, not a copy, so a caller can change
        /// its contents.
        /// </summary>
        public byte[][] ResponseParameterData;

        public byte[][] ResponseParameters {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (byte[][])PermutedExecutionServices.ExecuteMethod(this, "cb9788cf6a3d4e4b90fcaedbe1d3d8cf", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0], null, null); }
        }

        [PermutedMethod("cb9788cf6a3d4e4b90fcaedbe1d3d8cf")]
        private byte[][] GetResponseParametersBody()
        {
            return ResponseParameterData;
        }
    }

    public class LicenseCache
    {
        /// <summary>
        /// Public and writable, so the Features, StartDate, EndDate, Data and Count getters show
        /// whatever was last stored; nothing in this class ties _count to the size of _features or
        /// _data.
        /// </summary>
        public LicenseFeature[] _features;
        public DateTime _startDate;
        public DateTime _endDate;
        public Dictionary<string, byte[]> _data;
        public int _count;

        public LicenseFeature[] Features {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (LicenseFeature[])PermutedExecutionServices.ExecuteMethod(this, "b306d2230dcb42da8d63c7f06fd9c7ae", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0], null, null); }
        }

        [PermutedMethod("b306d2230dcb42da8d63c7f06fd9c7ae")]
        private LicenseFeature[] GetFeaturesBody()
        {
            return _features;
        }

        public DateTime StartDate {
            // ExecuteMethod returns object, so the DateTime comes back boxed and is unboxed by
            // this cast; a null result would throw NullReferenceException here.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (DateTime)PermutedExecutionServices.ExecuteMethod(this, "d0c83aa3e30c4d2695b7bb64fb76913a", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0], null, null); }
        }

        [PermutedMethod("d0c83aa3e30c4d2695b7bb64fb76913a")]
        private DateTime GetStartDateBody()
        {
            return _startDate;
        }

        public DateTime EndDate {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (DateTime)PermutedExecutionServices.ExecuteMethod(this, "dfd8b52d3c3c44d0b45cd64cb6fd3362", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0], null, null); }
        }

        [PermutedMethod("dfd8b52d3c3c44d0b45cd64cb6fd3362")]
        private DateTime GetEndDateBody()
        {
            return _endDate;
        }

        public Dictionary<string, byte[]> Data {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (Dictionary<string, byte[]>)PermutedExecutionServices.ExecuteMethod(this, "717be1fa848142c3b178ab0d99ee3676", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0], null, null); }
        }

        [PermutedMethod("717be1fa848142c3b178ab0d99ee3676")]
        private Dictionary<string, byte[]> GetDataBody()
        {
            return _data;
        }

        public int Count {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (int)PermutedExecutionServices.ExecuteMethod(this, "58393d3844a6475aaed3b82d9dc5bc78", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0], null, null); }
        }

        [PermutedMethod("58393d3844a6475aaed3b82d9dc5bc78")]
        private int GetCountBody()
        {
            return _count;
        }
    }

    public class LicenseFeature
    {
        /// <summary>
        /// Read through the Name and Enabled getters, which Describe uses instead of the fields.
        /// </summary>
        public string _name;
        public bool _enabled;

        public string Name {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (string)PermutedExecutionServices.ExecuteMethod(this, "5b79868657b44c7d8e3460e0ded62f2f", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0], null, null); }
        }

        [PermutedMethod("5b79868657b44c7d8e3460e0ded62f2f")]
        private string GetNameBody()
        {
            return _name;
        }

        public bool Enabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (bool)PermutedExecutionServices.ExecuteMethod(this, "585451adb83243db8f3a5be9579b5c9a", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[0], null, null); }
        }

        [PermutedMethod("585451adb83243db8f3a5be9579b5c9a")]
        private bool GetEnabledBody()
        {
            return _enabled;
        }
    }

    public static class LicenseFeatureExtensions
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string Describe(this LicenseFeature feature)
        {
            return (string)PermutedExecutionServices.ExecuteMethod(null, "0c3b3d62a1cc42c8bbc95387aa7db046", "6B1861B7808D1EFF07BC7F4159BDBE08", new object[] { feature }, null, null);
        }

        [PermutedMethod("0c3b3d62a1cc42c8bbc95387aa7db046")]
        private static string DescribeBody(LicenseFeature feature)
        {
            // For an enabled feature named "Export" this gives "Export (enabled)". A null Name
            // gives " (enabled)", because string concatenation treats null as empty.
            return feature.Name + (feature.Enabled ? " (enabled)" : " (disabled)");
        }
    }
}
