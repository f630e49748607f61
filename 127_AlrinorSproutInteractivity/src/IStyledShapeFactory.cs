/*
 * Builds the layered styled shapes for an identifiable entity and exposes a Reset operation.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Interactivity
{
	public interface IStyledShapeFactory
	{
		IList<LayeredStyledShape> GetLayeredStyledShapes(Identifyable entity);

		void Reset();
	}
}
