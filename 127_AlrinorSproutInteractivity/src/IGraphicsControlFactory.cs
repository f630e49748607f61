/*
 * Creates a graphics control host from a project perspective, a global perspective or a document
 * context. Each overload takes the initial entity set as a delegate rather than a ready list, and
 * a GraphicalViewModeManager that the host works with. The fourth overload also accepts a function
 * that builds a StyledShapeFactory from the host's ShapeManager.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Interactivity
{
	public interface IGraphicsControlFactory
	{
		IGraphicsControlHost Create(ProjectPerspective perspective, Func<IEnumerable<IEntity>> initialEntitySet, GraphicalViewModeManager viewModeManager);

		IGraphicsControlHost Create(GlobalPerspective perspective, Func<IEnumerable<IEntity>> initialEntitySet, GraphicalViewModeManager viewModeManager);

		IGraphicsControlHost Create(IDocumentContext documentContext, Func<IEnumerable<IEntity>> initialEntitySet, GraphicalViewModeManager viewModeManager);

		IGraphicsControlHost Create(IDocumentContext documentContext, Func<IEnumerable<IEntity>> initialEntitySet, GraphicalViewModeManager viewModeManager, Func<ShapeManager, StyledShapeFactory> styledShapeFactoryProvider);
	}
}
