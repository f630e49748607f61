/*
 * Builds hosts that display entities through a ShapeManager. Each public Create overload turns its
 * source (a project perspective, a document context or a global perspective) into a
 * ShapeManagerContext and passes it to the private Create. That method builds the ShapeManager,
 * attaches a lazily built StyledShapeFactory, wraps the manager in a screen host and then requests
 * a full reload. CreateRenderImage follows the same order but returns a fixed-size render-image
 * host with its own camera and background colour.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Graphics.Xna.Contracts;
using Alrinor.Sprout.Interactivity;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    public sealed class GraphicsControlFactory :
        IGraphicsControlFactory
    {
        public IGraphicsControlHost Create(
            ProjectPerspective perspective,
            Func<IEnumerable<IEntity>> initialEntitySet,
            GraphicalViewModeManager viewModeManager)
        {
            // The default provider passes a delegate that reads DrawTransformation each time it is
            // called, rather than a value copied once, so the factory sees later changes to the
            // manager's transformation.
            return Create(
                ShapeManagerContext.FromProject(perspective),
                initialEntitySet,
                viewModeManager,
                s => new StyledShapeFactory(s.Context, () => s.DrawTransformation));
        }

        public IGraphicsControlHost Create(
            IDocumentContext documentContext,
            Func<IEnumerable<IEntity>> initialEntitySet,
            GraphicalViewModeManager viewModeManager)
        {
            return Create(
                ShapeManagerContext.FromDocumentContext(documentContext),
                initialEntitySet,
                viewModeManager,
                s => new StyledShapeFactory(s.Context, () => s.DrawTransformation));
        }

        /// <summary>
        /// This overload lets callers supply their own StyledShapeFactory builder in place of the
        /// default one.
        /// </summary>
        public IGraphicsControlHost Create(
            IDocumentContext documentContext,
            Func<IEnumerable<IEntity>> initialEntitySet,
            GraphicalViewModeManager viewModeManager,
            Func<ShapeManager, StyledShapeFactory> styledShapeFactoryProvider)
        {
            return Create(
                ShapeManagerContext.FromDocumentContext(documentContext),
                initialEntitySet,
                viewModeManager,
                styledShapeFactoryProvider);
        }

        public IGraphicsControlHost Create(
            GlobalPerspective perspective,
            Func<IEnumerable<IEntity>> initialEntitySet,
            GraphicalViewModeManager viewModeManager)
        {
            return Create(
                ShapeManagerContext.FromGlobal(perspective),
                initialEntitySet,
                viewModeManager,
                s => new StyledShapeFactory(s.Context, () => s.DrawTransformation));
        }

        /// <summary>
        /// The render-image host gets a new GraphicalViewModeManager of its own instead of one
        /// supplied by the caller.
        /// </summary>
        public IGraphicsControlHost CreateRenderImage(
            ShapeManagerContext context,
            Func<IEnumerable<IEntity>> initialEntitySet,
            int width,
            int height,
            ICamera camera,
            Color backgroundColor,
            Func<ShapeManager, StyledShapeFactory> styledShapeFactoryProvider)
        {
            var shapeManager = new ShapeManager()
            {
                InitialEntitySet = initialEntitySet,
                Context = context
            };

            // Lazy delays calling the provider until the factory is first used. By then
            // InitialEntitySet and Context are already set on the manager the lambda captures.
            shapeManager.StyledShapeFactory = new Lazy<StyledShapeFactory>(() => styledShapeFactoryProvider(shapeManager));

            var host = new GraphicsRenderImageHost(width, height, shapeManager, new GraphicalViewModeManager(), camera, backgroundColor);

            // The reload is requested only after the host has been built around the manager, so
            // the initial entities load into a manager that already has its host.
            shapeManager.UpdateModelChanged(new ModelChangedEventArgs { Reload = true });

            return host;
        }

        /// <summary>
        /// The context and view-mode manager arrive as Object and are cast back. A value of any
        /// other type throws InvalidCastException, while a null passes the cast as null.
        /// </summary>
        private static IGraphicsControlHost Create(
            Object context,
            Func<IEnumerable<IEntity>> initialEntitySet,
            Object viewModeManager,
            Func<ShapeManager, StyledShapeFactory> styledShapeFactoryProvider)
        {
            var shapeManager = new ShapeManager()
            {
                InitialEntitySet = initialEntitySet,
                Context = (ShapeManagerContext)context
            };

            shapeManager.StyledShapeFactory = new Lazy<StyledShapeFactory>(() => styledShapeFactoryProvider(shapeManager));

            // Unlike the render-image host, the screen host shares the view-mode manager passed in
            // by the caller.
            var host = new GraphicsScreenHost(shapeManager, (GraphicalViewModeManager)viewModeManager);

            shapeManager.UpdateModelChanged(new ModelChangedEventArgs { Reload = true });

            return host;
        }
    }
}
