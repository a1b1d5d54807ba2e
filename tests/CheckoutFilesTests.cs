/*
 * Tests the checkout file storage that CheckoutStorageFactory builds over a configuration store:
 * one test saves, reads back and deletes an item on disk, and another checks how a store whose
 * folder is missing fails.
 */
using System;
using System.IO;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Storage.Internal;
using Xunit;

public class CheckoutFilesTests
{
  [Fact]
  public void An_item_saved_is_found_read_back_and_deleted_as_a_dat_file()
  {
    string root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
    // The store is passed as a factory over a fresh temporary root. The assertions below expect
    // items in a subfolder "0" under that root, one file "<key>.dat" per key.
    CheckoutFiles files = new CheckoutStorageFactory(null).Create(() => new FolderConfigurationStore(root));
    ICheckoutStorage storage = files.storage;
    byte[] content = { 1, 2, 3 };

    storage.Save("2", content);

    Assert.True(File.Exists(Path.Combine(root, "0", "2.dat")));
    Assert.True(storage.Contains("2"));
    // The test expects LoadContent to give back the bytes just saved under key "2".
    Assert.Equal(content, files.LoadContent());
    storage.Delete("2");
    Assert.False(storage.Contains("2"));
    Assert.False(File.Exists(Path.Combine(root, "0", "2.dat")));
  }

  [Fact]
  public void A_missing_folder_reaches_the_caller_as_CheckoutStorageAccessException()
  {
    // The failure is expected already inside Create, wrapped as CheckoutStorageAccessException
    // with the directory error as its inner exception.
    var error = Assert.Throws<CheckoutStorageAccessException>(() => new CheckoutStorageFactory(null).Create(() => new MissingFolders()));

    Assert.IsType<DirectoryNotFoundException>(error.InnerException);
  }

  private sealed class MissingFolders : IInternalConfigurationStore
  {
    /// <summary>
    /// Each call names a folder under a new random directory that nothing creates, so the path
    /// never exists.
    /// </summary>
    public string GetFolder(string name)
    {
      return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), name);
    }
  }
}
