using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
   /// <summary>
   /// Encapsulates the parameters for adding a commandable object to the surface via the object interface commands.
   /// </summary>
   public class AddToSurfaceParameters : BaseCommandParameters
   {
      /// <summary>
      /// Initializes a new instance of <see cref="AddToSurfaceParameters"/> class.
      /// </summary>
      /// <param name="documentContext">The document context where to perform the command.</param>
      /// <param name="objectReference">Object reference.</param>
      public AddToSurfaceParameters(IDocumentContext documentContext, IObjectReference objectReference)
         : base(documentContext)
      {
         // The object to add is passed only by reference, and null is accepted without a check.
         ObjectReference = objectReference;
      }

      /// <summary>
      /// Gets or sets the object reference.
      /// </summary>
      public IObjectReference ObjectReference
      {
         // Settable after construction, so callers can retarget the object before the command
         // runs.
         get { return objectReference; }
         set { objectReference = value; }
      }

      private IObjectReference objectReference;
   }
}
