using Teigha.TG;

namespace Alrinor.Sprout.Data.Oda.Dgn
{
  /// <summary>
  /// Implements OdDgnHostAppServices services functionality for OdDgDatabase reading.
  /// </summary>
  public class OdaDgnHostAppServices : OdExDgnHostAppServices
  {
    /// <summary>
    /// Progress output is turned off at construction so no console progress appears while a design
    /// file is read.
    /// </summary>
    public OdaDgnHostAppServices()
    {
      // disable progress meter console output
      disableProgressMeterOutput(true);
    }
  }
}
