/*
 * Stores byte content as files inside one folder, which must exist when the store is built. Each
 * operation maps its key through pbn to a FileInfo and then checks, reads, writes or deletes that
 * file.
 */
using System.IO;

internal sealed class Lb2072_fensadex : Lp2072_fensadex
{
    private readonly string sln;
    public Lb2072_fensadex(string folder)
    {
        // Checked only here; if the folder is removed later, the reads and writes fail at that
        // time instead.
        if (!Directory.Exists(folder))
            throw new DirectoryNotFoundException(folder);
        sln = folder;
    }
    bool Lp2072_fensadex.vhr(string key)
    { // vhr
        FileInfo file = pbn(key);
        return file.Exists;
    }
    byte[] Lp2072_fensadex.vhs(string key)
    {
        FileInfo file = pbn(key);
        return File.ReadAllBytes(file.FullName);
    }
    void Lp2072_fensadex.vht(string key, byte[] content)
    {
        FileInfo file = pbn(key);
        // WriteAllBytes creates the file, or replaces all content already in it.
        File.WriteAllBytes(file.FullName, content);
    }
    public void vhu(string key)
    {
        FileInfo file = pbn(key);
        // FileInfo.Delete does not throw when the file is already absent, so deleting a missing
        // key does nothing.
        file.Delete();
    } // vhu
    private FileInfo pbn(string key)
    {
        // Example: folder C:\data and key "1" give C:\data\1.dat.
        return new FileInfo(Path.Combine(sln, key + ".dat"));
    } // pbn
} // Lb2072_fensadex
