/*
 * Decorates ICheckoutStorage so that any exception from the wrapped storage, including one raised
 * while creating it, surfaces as CheckoutStorageAccessException. The constructor calls the factory
 * immediately, so creation failures appear at construction time. After that, each Has, GetContent,
 * SetContent and Delete call runs through one of the two wrapper helpers.
 */
using System;
using System.Security;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal.NotToBeObfuscated;
using Jalvavel.Agent.Storage;

#pragma warning disable 1591

namespace Jalvavel.Agent.Distributor
{
	internal sealed class _CheckoutStorageAccessException_ : ICheckoutStorage
	{
		private ICheckoutStorage _checkoutStorage;

		public _CheckoutStorageAccessException_(Func<ICheckoutStorage> checkoutStorage)
		{
			// The lambda assigns the field and yields the same instance, which the outer
			// assignment then stores again.
			_checkoutStorage = WrapCheckoutStorageAccessException(() => _checkoutStorage = checkoutStorage());
		}
		bool ICheckoutStorage.Has(string item)
		{
			return WrapCheckoutStorageAccessException(() => _checkoutStorage.Has(item));
		}
		byte[] ICheckoutStorage.GetContent(string item)
		{
			return WrapCheckoutStorageAccessException(() => _checkoutStorage.GetContent(item));
		}
		void ICheckoutStorage.SetContent(string item, byte[] content)
		{
			WrapCheckoutStorageAccessException(() => _checkoutStorage.SetContent(item, content));
		}
		void ICheckoutStorage.Delete(string item)
		{
			WrapCheckoutStorageAccessException(() => _checkoutStorage.Delete(item));
		}

		private static A WrapCheckoutStorageAccessException<A>(Func<A> function)
		{
			try
			{
				return function();
			}
			catch (Exception ex)
			{
				throw new CheckoutStorageAccessException(ex);
			}
		}
		/// <summary>
		/// A void counterpart is needed because an Action returns nothing and so cannot serve as a
		/// Func&lt;A&gt;.
		/// </summary>
		private static void WrapCheckoutStorageAccessException(Action action)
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
