using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Model;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
   /// <summary>
   /// Encapsulates the parameters for adding point to the surface via the surface interface commands.
   /// </summary>
   public class AddPointsToSurfaceParameters : BaseCommandParameters
   {
      /// <summary>
      /// Initializes a new instance of <see cref="AddPointsToSurfaceParameters"/> class.
      /// </summary>
      /// <param name="documentContext">The document context where to perform the command.</param>
      /// <param name="surfaceReference">Surface object reference.</param>
      /// <param name="points">Technical points.</param>
      public AddPointsToSurfaceParameters(IDocumentContext documentContext, IObjectReference surfaceReference, IEnumerable<ITechnicalPoint> points)
         : base(documentContext)
      {
         // Stores the reference and the point sequence as given, with no null check and no copy; a
         // deferred sequence is evaluated only when it is enumerated.
         SurfaceReference = surfaceReference;
         Points = points;
      }

      /// <summary>
      /// Gets or sets the technical points to be added.
      /// </summary>
      public IEnumerable<ITechnicalPoint> Points
      {
         // The setter allows the point set to be replaced after construction without any
         // validation.
         get { return points; }
         set { points = value; }
      }

      /// <summary>
      /// Gets or sets the target surface.
      /// </summary>
      public IObjectReference SurfaceReference
      {
         // Mutable, so the target surface can differ from the one passed to the constructor.
         get { return surfaceReference; }
         set { surfaceReference = value; }
      }

      private IEnumerable<ITechnicalPoint> points;

      private IObjectReference surfaceReference;
   }
}
