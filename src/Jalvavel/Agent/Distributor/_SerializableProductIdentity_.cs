/*
 * Holds data and hash byte arrays and declares Loaded and Saved events. The constructor is
 * private, and the class itself never raises either event.
 */
using System;
using Sp.Application;
using Jalvavel.Agent.Distributor;
using Jalvavel.Agent.Internal.NotToBeObfuscated;

#pragma warning disable 1591

namespace Jalvavel.Agent.Distributor
{
	internal sealed class _SerializableProductIdentity_
	{
		private byte[] _data;
		private byte[] _hash;

		private _SerializableProductIdentity_()
		{
		}

		public event EventHandler<EventArgs> Loaded;
		public event EventHandler<EventArgs> Saved;
	}
}
