/*
 * Contract for producing layered styled shapes for a cogo parameter: preview shapes from an
 * optional mouse position, and result shapes from a computed result.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Cogo.Applications;
using Alrinor.Sprout.Math;

namespace Alrinor.Sprout.Interactivity.Cogo
{
	public interface ICogoShapeProvider<in TResult> where TResult : ICogoResult
	{
		IEnumerable<LayeredStyledShape> GetPreviewShapes(ICogoParameter cogoParameter, Vector3D? mousePosition);

		IEnumerable<LayeredStyledShape> GetResultShapes(ICogoParameter cogoParameter, TResult cogoResult);
	}
}
