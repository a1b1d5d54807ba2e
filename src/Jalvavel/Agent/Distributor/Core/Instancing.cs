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
    private readonly DistributorContext _context;

    [ImportingConstructor]
    public Instancing(DistributorContext context)
    {
      _context = context;
    }

    public string AmbientInstance()
    {
      return System.Convert.ToString(_context.information, System.Globalization.CultureInfo.InvariantCulture);
    }
  }
}
