using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
   /// <summary>
   /// Encapsulates to add a collection of scans to existing scan group.
   /// </summary>
   public class AddItemsToScanGroupParameters : BaseCommandParameters
   {
      /// <summary>
      /// Initializes a new instance of <see cref="AddItemsToScanGroupParameters"/> class.
      /// </summary>
      /// <param name="documentContext">The document context where to perform the command.</param>
      /// <param name="scans">The collection of scans to be added.</param>
      /// <param name="scanGroup">The existing scan group.</param>
      public AddItemsToScanGroupParameters(IDocumentContext documentContext, IEnumerable<Scan> scans, IScanGroup scanGroup)
         : base(documentContext)
      {
         // Neither argument is checked for null and the sequence is not copied; later changes to
         // the caller's collection show through Scans.
         Scans = scans;
         ScanGroup = scanGroup;
      }

      /// <summary>
      /// Gets or sets the scan group to which scans are to be added.
      /// </summary>
      public IScanGroup ScanGroup
      {
         // Typed as the IScanGroup interface, unlike AddToScanGroupParameters, which takes the
         // concrete ScanGroup class.
         get { return scanGroup; }
         set { scanGroup = value; }
      }

      /// <summary>
      /// Gets or sets the scans.
      /// </summary>
      public IEnumerable<Scan> Scans
      {
         get { return scans; }
         set { scans = value; }
      }

      private IScanGroup scanGroup;

      private IEnumerable<Scan> scans;
   }
}
