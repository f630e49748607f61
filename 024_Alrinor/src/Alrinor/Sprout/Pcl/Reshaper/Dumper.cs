/*
 * Decides once, at construction, whether native polyhedra are dumped, using two application
 * settings.
 */
using System.Configuration;
using System.IO;
using NLog;
using RshKernel.Mesh;

namespace Alrinor.Sprout.Pcl.Reshaper
{
  internal sealed partial class Dumper
  {
    public Dumper()
    {
      dump = false;
      sequence = 0;
      path = null;
      // If the setting is missing or not a valid bool, TryParse leaves dump false.
      if(bool.TryParse(ConfigurationManager.AppSettings["Sprout.Pcl.Reshaper.Dump"], out dump) && dump)
      {
        // Dumping stays on only when a folder is configured and exists; otherwise it is turned off
        // and a warning is logged.
        if(!(dump = (!string.IsNullOrEmpty(path = ConfigurationManager.AppSettings["Sprout.Pcl.Reshaper.Dump.Folder"]) && Directory.Exists(path))))
        {
          Logger.Warn("Dump folder {0} does not exists", path);
        }
      }
    }

    private bool dump;
    private int sequence;
    private string path;

    private static readonly Logger Logger = NLog.LogManager.GetCurrentClassLogger();
  }
} // namespace
