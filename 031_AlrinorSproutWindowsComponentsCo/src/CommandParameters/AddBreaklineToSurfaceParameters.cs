using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
   /// <summary>
   /// Encapsulates the parameters for adding a breakline to the surface via the surface interface commands.
   /// </summary>
   public class AddBreaklineToSurfaceParameters : BaseCommandParameters
   {
      /// <summary>
      /// Initializes a new instance of <see cref="AddBreaklineToSurfaceParameters"/> class.
      /// </summary>
      /// <param name="documentContext">The document context where to perform the command.</param>
      /// <param name="surfaceReference">Surface object reference.</param>
      /// <param name="line">Breakline.</param>
      public AddBreaklineToSurfaceParameters(IDocumentContext documentContext, IObjectReference surfaceReference, ILine line)
         : base(documentContext)
      {
         // Neither the surface reference nor the line is checked for null here or in the setters,
         // so a command using these parameters has to handle nulls itself.
         SurfaceReference = surfaceReference;
         Line = line;
      }

      /// <summary>
      /// Gets or sets the breakline to be added.
      /// </summary>
      public ILine Line
      {
         // Mutable after construction, so the breakline can be replaced before the command runs.
         get { return line; }
         set { line = value; }
      }

      /// <summary>
      /// Gets or sets the surface.
      /// </summary>
      public IObjectReference SurfaceReference
      {
         get { return surfaceReference; }
         set { surfaceReference = value; }
      }

      private ILine line;

      private IObjectReference surfaceReference;
   }
}
