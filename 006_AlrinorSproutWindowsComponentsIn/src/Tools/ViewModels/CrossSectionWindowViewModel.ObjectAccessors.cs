/*
 * Gives other code access to camera, host, UI element and context members through parameters typed
 * as object. Each helper casts its argument to the concrete type it expects and forwards one
 * property read, assignment, call or operator, so an argument of any other type throws
 * InvalidCastException. The helpers share no state and can be called in any order.
 */
using Alrinor.Sprout.Windows.Components.Infrastructure.Properties;

namespace Alrinor.Sprout.Windows.Components.Infrastructure.Tools.ViewModels
{
    using System.Diagnostics.CodeAnalysis;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Geomatics.Infrastructure;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Utility.Collections;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.Components.DocumentContext;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;

    public sealed partial class CrossSectionWindowViewModel : InfrastructureWindowViewModel
    {
        internal static ProjectionType GetProjectionType(object camera)
        {
            return ((ICamera)camera).ProjectionType;
        }

        /// <summary>
        /// The setters here (rotation, position, up direction) each assign one camera property and
        /// do not touch the others.
        /// </summary>
        internal static void SetRotation(object camera, Vector3D value)
        {
            ((ICamera)camera).Rotation = value;
        }

        internal static Vector3D GetLookAt(object camera)
        {
            return ((ICamera)camera).LookAt;
        }

        /// <summary>
        /// Scales every component by the factor; for example, (1, 2, 0) times 3 gives (3, 6, 0).
        /// </summary>
        internal static Vector3D Multiply(Vector3D vector, double factor)
        {
            return vector * factor;
        }

        /// <summary>
        /// The order matters: the result is left minus right, so swapping the arguments negates the
        /// vector.
        /// </summary>
        internal static Vector3D Subtract(Vector3D left, Vector3D right)
        {
            return left - right;
        }

        internal static void SetPosition(object camera, Vector3D value)
        {
            ((ICamera)camera).Position = value;
        }

        internal static void SetUpDirection(object camera, Vector3D value)
        {
            ((ICamera)camera).UpDirection = value;
        }

        internal static void ResetHostCamera(object host)
        {
            ((IGraphicsControlHost)host).ResetCamera();
        }

        internal static object GetRoadElementName(object gridViewModel)
        {
            return ((CrossSectionComponentGridViewModel)gridViewModel).RoadElementName;
        }

        /// <summary>
        /// Removal only detaches the handler if it is the same delegate instance, or an equal one,
        /// that AddSizeChangedHandler attached.
        /// </summary>
        internal static void RemoveSizeChangedHandler(object element, object handler)
        {
            ((System.Windows.FrameworkElement)element).SizeChanged -= (System.Windows.SizeChangedEventHandler)handler;
        }

        internal static object GetGraphicsControlFactory(object context)
        {
            return ((InfrastructureManagerContext)context).GraphicsControlFactory;
        }

        /// <summary>
        /// Writes to the shape manager context, which can be obtained through
        /// GetShapeManagerContext.
        /// </summary>
        internal static void SetSwapXY(object context, bool value)
        {
            ((ShapeManagerContext)context).SwapXY = value;
        }

        internal static object GetProjectDocumentContext(object context)
        {
            return ((InfrastructureManagerContext)context).ProjectDocumentContext;
        }

        internal static object GetShapeManagerContext(object shapeManager)
        {
            return ((ShapeManager)shapeManager).Context;
        }

        internal static void AddSizeChangedHandler(object element, object handler)
        {
            ((System.Windows.FrameworkElement)element).SizeChanged += (System.Windows.SizeChangedEventHandler)handler;
        }

        internal static object GetPerspective(object documentContext)
        {
            return ((IDocumentContext)documentContext).Perspective;
        }

        /// <summary>
        /// Callers can check this before using a perspective obtained from GetPerspective.
        /// </summary>
        internal static bool IsPerspectiveDisposed(object perspective)
        {
            return ((IPerspective)perspective).IsDisposed;
        }

        internal static object GetQueryCache(object documentContext)
        {
            return ((IDocumentContext)documentContext).QueryCache;
        }
    }
}
