/*
 * Decorates an ICheckoutStorage so that every failure comes out as a
 * CheckoutStorageAccessException wrapping the exception that caused it. This includes a failure
 * while obtaining the inner storage. Each operation forwards its key and value unchanged.
 */
using System;

#pragma warning disable SA1649 // ignore file does not match name warning
namespace Jalvavel.Agent.Distributor.Internal
#pragma warning restore SA1649
{
  internal sealed class CheckoutStorage : ICheckoutStorage
  {
    private ICheckoutStorage _inner;

    public CheckoutStorage(Func<ICheckoutStorage> innerProvider)
    {
      // The inner storage is created right away, so a failing provider makes construction throw
      // rather than the first operation.
      Checkwrapper(() => _inner = innerProvider());
    }

    bool ICheckoutStorage.Contains(string key)
    {
      return Checkwrapper(() => _inner.Contains(key));
    }

    byte[] ICheckoutStorage.Load(string key)
    {
      return Checkwrapper(() => _inner.Load(key));
    }

    void ICheckoutStorage.Save(string key, byte[] value)
    {
      Checkwrapper(() => _inner.Save(key, value));
    }

    void ICheckoutStorage.Delete(string key)
    {
      Checkwrapper(() => _inner.Delete(key));
    }

    private static T Checkwrapper<T>(Func<T> func)
    {
      try
      {
        return func();
      }
      catch (Exception ex)
      {
        throw new CheckoutStorageAccessException(ex);
      }
    }

    private static void Checkwrapper(Action action)
    {
      try
      {
        action();
      }
      catch (Exception ex)
      {
        throw new CheckoutStorageAccessException(ex);
      }
    }
  }
}
