/// <summary>
/// Stores each checkout item in one folder, as a file named after the item plus ".dat". The folder
/// must exist when the object is built, or the constructor throws DirectoryNotFoundException.
/// </summary>
internal sealed class FolderCheckoutStorage : Jalvavel.Agent.Distributor.ICheckoutStorage
{
    private readonly string folder;

    public FolderCheckoutStorage(string folder)
    {
        if (!System.IO.Directory.Exists(folder))
        {
            throw new System.IO.DirectoryNotFoundException(folder);
        }

        this.folder = folder;
    }

    bool Jalvavel.Agent.Distributor.ICheckoutStorage.Contains(string name)
    {
        System.IO.FileInfo file = GetFile(name);
        return file.Exists;
    }

    byte[] Jalvavel.Agent.Distributor.ICheckoutStorage.Load(string name)
    {
        System.IO.FileInfo file = GetFile(name);
        return System.IO.File.ReadAllBytes(file.FullName);
    }

    void Jalvavel.Agent.Distributor.ICheckoutStorage.Save(string name, byte[] data)
    {
        System.IO.FileInfo file = GetFile(name);
        System.IO.File.WriteAllBytes(file.FullName, data);
    }

    public void Delete(string name)
    {
        System.IO.FileInfo file = GetFile(name);
        // FileInfo.Delete does nothing if the file is absent.
        file.Delete();
    }

    private System.IO.FileInfo GetFile(string name)
    {
        // For name "2" this gives the folder joined with "2.dat". A rooted name would replace the
        // folder entirely, as Path.Combine does.
        return new System.IO.FileInfo(System.IO.Path.Combine(folder, name + ".dat"));
    }
}
