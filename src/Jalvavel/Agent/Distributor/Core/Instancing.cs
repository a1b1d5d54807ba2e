using System.Composition;

namespace Jalvavel.Agent.Distributor.Core
{
  /// <summary>
  /// The agent instance that the host runs this plug-in for: its name is the text of the "nu"
  /// information that the host hands in.
  /// </summary>
  [Export]
  [Shared]
  internal sealed class Instancing
  {
    private readonly Mr2072_fensadex _context;

    [ImportingConstructor]
    public Instancing(Mr2072_fensadex context)
    {
      _context = context;
    }

    public string AmbientInstance()
    {
      return System.Convert.ToString(_context.usg, System.Globalization.CultureInfo.InvariantCulture);
    }
  }
}
