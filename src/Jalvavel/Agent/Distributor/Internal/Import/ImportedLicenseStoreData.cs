/*
 * Stores imported data as files in one folder. ImportedLicenseStoreData maps each relative key to
 * folder/key.dat and reads, writes, checks or deletes that file. ImportedLicenseStoreMetadata sits
 * on any ILicenseStoreData and reads the fixed entries "1" and "2". Its product coverage and
 * last-verified time come through PermutedExecutionServices.ExecuteMethod.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core;
using Jalvavel.Agent.Core.Execution;
using Jalvavel.Agent.Storage.Internal;

namespace Jalvavel.Agent.Distributor.Internal.Import
{
    internal sealed class ImportedLicenseStoreData : ILicenseStoreData
    {
        private readonly string folder;

        public ImportedLicenseStoreData(string folder)
        {
            // The folder must already exist; it is not created here. A missing folder throws
            // DirectoryNotFoundException carrying the path.
            if (!Directory.Exists(folder))
                throw new DirectoryNotFoundException(folder);

            this.folder = folder;
        }

        bool ILicenseStoreData.Exists(string relativePath)
        {
            var pathinfo = GetPathInfo(relativePath);

            return pathinfo.Exists;
        }

        byte[] ILicenseStoreData.Read(string relativePath)
        {
            var pathinfo = GetPathInfo(relativePath);
            
            // File.ReadAllBytes throws FileNotFoundException when the key has no file, so a caller
            // that must not throw should check Exists first.
            return File.ReadAllBytes(pathinfo.FullName);
        }

        void ILicenseStoreData.Write(string relativePath, byte[] data)
        {
            var pathinfo = GetPathInfo(relativePath);

            // WriteAllBytes creates the file or overwrites it completely.
            File.WriteAllBytes(pathinfo.FullName, data);
        }

        public void Delete(string relativePath)
        {
            var pathinfo = GetPathInfo(relativePath);

            // FileInfo.Delete does nothing when the file is absent.
            pathinfo.Delete();
        }

        private FileInfo GetPathInfo(string relativePath)
        {
            // For example, folder "store" and key "1" give "store/1.dat". If relativePath is
            // rooted, Path.Combine drops the folder.
            string fullPath = Path.Combine(folder, relativePath + ".dat");

            return new FileInfo(fullPath);
        }
    }

    internal sealed class ImportedLicenseStoreMetadata
    {
        private readonly ILicenseStoreData data;

        public ImportedLicenseStoreMetadata(ILicenseStoreData data)
        {
            this.data = data;
        }

        /// <summary>
        /// Whether the metadata exists is judged only by the entry keyed "1".
        /// </summary>
        public bool Exists()
        {
            return data.Exists("1");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ISet<string> ProductsCovered()
        {
            return (ISet<string>)PermutedExecutionServices.ExecuteMethod(this, "bfdbed21fa4740f59a922b0bcfdeef36", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[0], null, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime LastVerified()
        {
            return (DateTime)PermutedExecutionServices.ExecuteMethod(this, "e5f08dd534e3493088aba38fb0d23f29", "DF74C3BB65D317F7F71322D1D05217D7",
                new object[0], null, null);
        }

        /// <summary>
        /// Returns the raw bytes of entry "2", with the same missing-file behavior as the
        /// underlying store.
        /// </summary>
        public byte[] Read()
        {
            return data.Read("2");
        }
    }
}
