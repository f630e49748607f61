using Alrinor.Sprout.Dom.Features;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
   /// <summary>
   /// Encapsulates the parameters for combining scans via the scan group interface commands.
   /// </summary>
   public class AddItemsToNewScanGroupParameters : BaseCommandParameters
   {
      /// <summary>
      /// Initializes a new instance of <see cref="AddItemsToNewScanGroupParameters"/> class.
      /// </summary>
      /// <param name="documentContext">The document context where to perform the command.</param>
      /// <param name="scans">The collection of scans to be combined.</param>
      public AddItemsToNewScanGroupParameters(IDocumentContext documentContext, IEnumerable<Scan> scans)
         : base(documentContext)
      {
         // The scan sequence is stored by reference without a null check or a copy, so it is
         // enumerated whenever Scans is read.
         Scans = scans;
      }

      /// <summary>
      /// Gets or sets the scans.
      /// </summary>
      public IEnumerable<Scan> Scans
      {
         // Both read and write go straight to the backing field with no validation.
         get { return scans; }
         set { scans = value; }
      }

      private IEnumerable<Scan> scans;
   }
}
