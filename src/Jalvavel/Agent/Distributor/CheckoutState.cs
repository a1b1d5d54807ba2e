/*
 * Defines the checkout lease along with state types that carry fields and events. CheckoutLease is
 * the one with behaviour: its creator sets _source to the lease bytes, Verify checks those bytes
 * against some content, and only on success keeps that content in _data. Validity reads its span
 * from _data, so it depends on an earlier successful Verify, and each Verify clears the previous
 * result first. Serialize hands back _source as stored, verified or not.
 */
using System;
using System.Runtime.CompilerServices;
using Jalvavel.Agent.Core.Execution;

#pragma warning disable SA1649 // ignore file does not match name warning
namespace Jalvavel.Agent.Distributor
#pragma warning restore SA1649
{
  internal sealed class CheckoutStateHolder
  {
    private CheckoutState _state;
    private Func<CheckoutSession> _sessionProvider;

    private CheckoutStateHolder()
    {
    }
  }

  /// <summary>
  /// The session that a checkout state belongs to.
  /// </summary>
  internal sealed class CheckoutSession
  {
  }

  internal sealed class CheckoutLease
  {
    /// <summary>
    /// _source holds the raw lease bytes set by the creator. It is typed object, and any value that
    /// is not a byte[] makes Verify return false.
    /// </summary>
    internal object _source;
    private object _signature;
    /// <summary>
    /// Stays null until Verify succeeds, then holds the verified content that Validity reads.
    /// </summary>
    internal object _data;

    internal CheckoutLease()
    {
    }

    public TimeSpan Validity
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        var args = new object[] { };
        return (TimeSpan)PermutedExecutionServices.ExecuteMethod(this, "8fd762e1db6f415e9906092756d99ed3", "5B993C33CA134E8407C89831BB654F08", args, null, null);
      }
    }

    /// <summary>
    /// The span of the verified content; nothing is valid before the content verifies.
    /// </summary>
    [PermutedMethod("8fd762e1db6f415e9906092756d99ed3")]
    private TimeSpan GetValidityBody()
    {
      // Before a successful Verify, or after a failed one, the span is zero.
      if (_data == null)
      {
        return TimeSpan.Zero;
      }

      var content = FeatureLease.Read((byte[])_data);
      // The span comes from the content rather than the clock: content issued at 08:00 and
      // expiring at 20:00 gives 12 hours.
      return content.Expires - content.Issued;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Verify(byte[] content)
    {
      var args = new object[] { content };
      return (bool)PermutedExecutionServices.ExecuteMethod(this, "4959badee8834fc0b80ab9aedfcb4951", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    /// <summary>
    /// The lease, _source, is the distributor's RSA signature over the content; it verifies only
    /// with a public key of the vendor, which the product carries in its encoded blocks.
    /// </summary>
    [PermutedMethod("4959badee8834fc0b80ab9aedfcb4951")]
    private bool VerifyBody(byte[] content)
    {
      // Clearing _data first means a failed verification also drops the result of an earlier
      // successful call.
      _signature = _source;
      _data = null;
      var signature = _source as byte[];
      if (signature == null || content == null)
      {
        return false;
      }

      // Keys are tried in turn, and the first one that verifies with SHA-256 and PKCS#1 padding
      // wins. A null key list means no key is tried, so the result is false.
      foreach (var key in new EncodedBlocks().Blocks ?? new byte[0][])
      {
        using (var rsa = System.Security.Cryptography.RSA.Create())
        {
          // The key must be DER SubjectPublicKeyInfo. A malformed key throws a
          // CryptographicException here, which leaves the loop instead of moving on to the next
          // key.
          rsa.ImportSubjectPublicKeyInfo(key, out _);
          if (rsa.VerifyData(content, signature, System.Security.Cryptography.HashAlgorithmName.SHA256, System.Security.Cryptography.RSASignaturePadding.Pkcs1))
          {
            _data = content;
            return true;
          }
        }
      }

      return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public byte[] Serialize()
    {
      var args = new object[] { };
      return (byte[])PermutedExecutionServices.ExecuteMethod(this, "a5d1a2674a4a449fa7726f53492189c3", "5B993C33CA134E8407C89831BB654F08", args, null, null);
    }

    [PermutedMethod("a5d1a2674a4a449fa7726f53492189c3")]
    private byte[] SerializeBody()
    {
      // The bytes are returned exactly as set, so AcquireBody saves what the distributor sent.
      return (byte[])_source;
    }
  }

  internal sealed class CheckoutState
  {
    private byte[] _checkout;
    private byte[] _configuration;

    private CheckoutState()
    {
    }

    public event EventHandler<EventArgs> CheckoutChanged;

    public event EventHandler<EventArgs> ConfigurationChanged;
  }
}
