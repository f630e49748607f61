using Alrinor.Sprout.Dom.Scanning;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
   /// <summary>
   /// Encapsulates the parameters for adding a commandable object to the scan group via the object interface commands.
   /// </summary>
   public class AddToScanGroupParameters : BaseCommandParameters
   {
      /// <summary>
      /// Initializes a new instance of <see cref="AddToScanGroupParameters"/> class.
      /// </summary>
      /// <param name="documentContext">The document context where to perform the command.</param>
      /// <param name="scanGroup">The scan group.</param>
      public AddToScanGroupParameters(IDocumentContext documentContext, ScanGroup scanGroup)
         : base(documentContext)
      {
         // Requires the concrete ScanGroup type rather than IScanGroup, and null is accepted
         // without a check.
         ScanGroup = scanGroup;
      }

      /// <summary>
      /// Gets or sets the scan group to which objects are to be added.
      /// </summary>
      public ScanGroup ScanGroup
      {
         // Both read and write go straight to the backing field with no validation.
         get { return scanGroup; }
         set { scanGroup = value; }
      }

      private ScanGroup scanGroup;
   }
}
