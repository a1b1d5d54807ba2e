// Stand-in for the licence distributor (a real one is not available): its settings file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Jalvavel.Agent.Distributor.Server
{
    /// <summary>
    /// What the stand-in answers; read with System.Text.Json from a file such as distributor.json.
    /// </summary>
    public sealed class DistributorSettings
    {
        public string VendorName { get; set; }

        /// <summary>
        /// Null or absent: the IServiceVersion service does not exist (HTTP 404 at its address).
        /// </summary>
        public string ServiceVersion { get; set; }

        public bool Healthy { get; set; } = true;

        public List<PoolSettings> Pools { get; set; } = new List<PoolSettings>();

        public static DistributorSettings Load(string path)
        {
            DistributorSettings settings = JsonSerializer.Deserialize<DistributorSettings>(File.ReadAllText(path));
            if (settings == null)
            {
                throw new JsonException("the settings file holds null");
            }
            settings.Pools = settings.Pools ?? new List<PoolSettings>();
            return settings;
        }
    }

    /// <summary>
    /// A licence pool of one product version; the distributor never checks anything out of it.
    /// </summary>
    public sealed class PoolSettings
    {
        public string Id { get; set; }

        public string Product { get; set; }

        public string Version { get; set; }

        public string[] Features { get; set; } = new string[0];

        /// <summary>
        /// How long a checkout could last, as "d.hh:mm:ss" (e.g. "7.00:00:00").
        /// </summary>
        public TimeSpan AvailableTimeSpan { get; set; }
    }
}
