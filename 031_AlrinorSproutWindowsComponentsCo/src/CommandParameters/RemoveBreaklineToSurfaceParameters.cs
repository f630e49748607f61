/*
 * Packages a surface reference and a line together with the document context so that a command can
 * remove that breakline from the surface.
 */
using Alrinor.Sprout.Workspace;

using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Features;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
	public class RemoveBreaklineToSurfaceParameters : BaseCommandParameters
	{
		public RemoveBreaklineToSurfaceParameters(IDocumentContext documentContext, IObjectReference surfaceReference, ILine line) : base(documentContext)
		{
			SurfaceReference = surfaceReference;
			Line = line;
		}

		public ILine Line { get; set; }
		public IObjectReference SurfaceReference { get; set; }
	}
}
