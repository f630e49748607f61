/*
 * Packages a surface reference and a set of technical points with the document context for a
 * command that removes those points from the surface.
 */
using System.Collections.Generic;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
	public class RemovePointsFromSurfaceParameters : BaseCommandParameters
	{
		public RemovePointsFromSurfaceParameters(IDocumentContext documentContext, IObjectReference surfaceReference, IEnumerable<ITechnicalPoint> points) : base(documentContext)
		{
			SurfaceReference = surfaceReference;
			Points = points;
		}

		public IEnumerable<ITechnicalPoint> Points { get; set; }
		public IObjectReference SurfaceReference { get; set; }
	}
}
