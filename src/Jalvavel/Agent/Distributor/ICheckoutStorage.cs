namespace Jalvavel.Agent.Distributor
{
  /// <summary>
  /// Named items of checkout data.
  /// </summary>
  internal interface ICheckoutStorage
  {
    bool Contains(string key);

    byte[] Load(string key);

    void Save(string key, byte[] value);

    void Delete(string key);
  }
}
