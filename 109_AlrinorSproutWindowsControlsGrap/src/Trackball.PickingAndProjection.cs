/*
 * Part of Trackball that turns ray-intersection hits into a selection. With several hits, and
 * multi-selection not suppressed, PickItems opens a RadContextMenu at the mouse position listing
 * the hit objects and their linked entities, and each item carries the active handler's pick
 * command. With one hit it picks that hit directly, and with none it clears the selection. The
 * open menu lives in leftMouseContextMenu, and CloseLeftMouseContextMenu is hooked to the main
 * window's LocationChanged until DoCloseLeftMouseContextMenu drops both. The rest fills the
 * predefined view tables and maps screen points to normalized coordinates and to world space
 * through the camera.
 */
namespace Alrinor.Sprout.Windows.Controls.GraphicalView
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Caliburn.Micro;
    using Alrinor.Sprout.ComponentModel.ViewModels;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Cache;
    using Alrinor.Sprout.Extensions;
    using Alrinor.Sprout.Geometry;
    using Alrinor.Sprout.Graphics.Xna.Contracts;
    using Alrinor.Sprout.Interactivity;
    using Alrinor.Sprout.Math;
    using Alrinor.Sprout.Model;
    using Alrinor.Sprout.Utility;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Windows.ViewModels;
    using Alrinor.Sprout.Workspace;
    using NLog;
    using Telerik.Windows.Controls;

    using PlacementMode = System.Windows.Controls.Primitives.PlacementMode;
    using Point = System.Windows.Point;
    using SharpDX;

    /// <summary>
    /// Handles camera navigation and picking in the graphical view.
    /// </summary>
    public partial class Trackball : IDisposable
    {
        /// <summary>
        /// Picks the items as per the results.
        /// </summary>
        /// <param name="intersectionResults">
        /// The intersection results.
        /// </param>
        /// <param name="currentAbsoluteMousePosition">
        /// The current absolute mouse position.
        /// </param>
        /// <param name="ignoreMultiSelection">
        /// The ignore multi selection.
        /// </param>
        /// <param name="ray">
        /// The ray.
        /// </param>
        /// <param name="worldPos">
        /// The world position.
        /// </param>
        private void PickItems(
            IList<IIntersectionResult> intersectionResults,
            Point currentAbsoluteMousePosition, 
            bool ignoreMultiSelection, 
            Ray3 ray, 
            Vector3D worldPos)
        {
            // Several hits let the user choose from a menu, unless the caller asks to ignore
            // multi-selection, in which case the branch below takes the first hit.
            if (intersectionResults.Count > 1 && !ignoreMultiSelection)
            {
                // Hits whose references do not resolve to a metadata provider are dropped; the
                // rest seed the linked-entity query.
                var hit = DocumentContext.Resolver.FindMany<IMetadataProvider>(intersectionResults.Select(result => result.Reference)).WhereNotNull().ToList();

                // Candidates are the original hits followed by their linked entities, each wrapped
                // as an intersection result. Only the linked entities pass the IsSelectable
                // filter; the original hits are kept as they are. The LINQ chain is deferred, so
                // it runs when ReplaceRoots or PopulateLeftMouseContextMenu enumerates it.
                var intersectionTargets = intersectionResults
                    .Concat(DocumentContext.Perspective.QueryCache.QueryLinkedEntities(hit)
                        .Select(target => new IntersectionResult((IObjectReference)ObjectReference.Create((Identifyable)target)))
                        .Where(this.IsSelectable))
                    .Select(result => new ObjectProvider<IMetadataProvider>(result.Reference));

                // Closing first makes sure a previous menu is shut and its LocationChanged handler
                // is removed before the field is overwritten.
                this.CloseLeftMouseContextMenu();
                
                // AbsolutePoint placement uses the offsets as screen coordinates, so the menu
                // opens at the absolute mouse position.
                this.leftMouseContextMenu = new RadContextMenu
                {
                    Placement = PlacementMode.AbsolutePoint, 
                    HorizontalOffset = currentAbsoluteMousePosition.X, 
                    VerticalOffset = currentAbsoluteMousePosition.Y
                };

                // Custom styles are applied only when they were supplied; otherwise the control
                // keeps its default look.
                if (this.radContextMenuStyle != null)
                {
                    this.leftMouseContextMenu.Style = this.radContextMenuStyle;
                }
                
                if (this.radMenuItemStyle != null)
                {
                    this.leftMouseContextMenu.ItemContainerStyle = this.radMenuItemStyle;
                }
               
                // The active handler may substitute other objects for the candidates before they
                // are listed.
                var replaceRoots = this.ViewModeManager.ActiveHandler.ReplaceRoots(intersectionTargets);
                
                this.PopulateLeftMouseContextMenu(replaceRoots);

                // The menu is opened only after its items are populated.
                this.leftMouseContextMenu.IsOpen = true;
                // Moving the main window closes the menu. The null-conditional skips the
                // subscription when there is no application or main window.
                if (System.Windows.Application.Current?.MainWindow != null)
                {
                    System.Windows.Application.Current.MainWindow.LocationChanged += this.CloseLeftMouseContextMenu;
                }

                return;
            }

            // Example: three hits with ignoreMultiSelection true skip the menu, and only
            // intersectionResults[0] is picked, along with the ray and world position.
            if (intersectionResults.Count == 1 || (intersectionResults.Count > 1 && ignoreMultiSelection))
            {
                this.ViewModeManager.ActiveHandler.PickItem(intersectionResults[0], ray, worldPos);
                return;
            }

            // Clear selection if there is no selectable object
            this.ViewModeManager.ActiveHandler.PickItem(null, ray, worldPos);
        }

        /// <summary>
        /// Populates the left mouse context menu.
        /// </summary>
        /// <param name="domainObjectProviders">
        /// The domain object providers.
        /// </param>
        private void PopulateLeftMouseContextMenu(IEnumerable<IObjectProvider> domainObjectProviders)
        {
            // Create a dummy node for the starting point of binding to node tree for the RadContextMenu
            var dummyNode = new NodeViewModel<ContextMenuItemViewModel>(new ContextMenuItemViewModel("Root", "Root"));
            // The argument checks run before the menu is touched, so a failure leaves the current
            // menu unchanged.
            if (domainObjectProviders == null)
            {
                throw new ArgumentNullException(nameof(domainObjectProviders));
            }

            if (this.DocumentContext == null)
            {
                throw new InvalidOperationException("This method cannot be called, because the document context " +
                                                    "is not set.");
            }

            // Only providers whose reference resolves are kept, so the next line yields one
            // metadata provider for each kept reference, in the same order.
            var references = domainObjectProviders.WhereNotNull().Where(reference => DocumentContext.Resolver.Find<IMetadataProvider>(reference.GetObjectReference()) != null).ToList();
            var metaProviders = references.Select(reference => DocumentContext.Resolver.Find<IMetadataProvider>(reference.GetObjectReference())).OfType<IMetadataProvider>().WhereNotNull().ToList();
            // The counter pairs the nth provider with the nth reference, relying on the equal
            // length and order above. Example: references [A, B] resolve to [pA, pB], so pA maps
            // to A and pB maps to B. The identity comparer keys entries by object instance rather
            // than by Equals.
            var index = 0;
            
            // Convert to a simple dict, because we're going to use the referred domain objects as key
            var refToProvider = metaProviders.ToDictionary(e => (object)e, e => references[index++], global::Alrinor.Sprout.Utility.Comparer.IdentityComparer<object>.Instance);
            
            // The perspective decides which entities are listed and in what order. The dictionary
            // lookup below expects it to return the same instances it received.
            var filteredEntities = DocumentContext.Perspective.FilterAndOrderEntities(metaProviders).ToList();

            foreach (var metaProvider in filteredEntities)
            {
                var representation = DocumentContext.Perspective.RepresentationProvider.GetRepresentation(metaProvider);

                // Each item is labeled from the entity's representation, with "Select " prefixed
                // for its second text. It gets the pick command and the provider originally paired
                // with that entity.
                var subItemViewModel = new ContextMenuItemViewModel(representation.Label, "Select " + representation.Label, representation.ImageKey, this.activeHandlerPickItemCommand, refToProvider[metaProvider]) { ToolTip = representation.ToolTip };
                dummyNode.Children.Add(new NodeViewModel<ContextMenuItemViewModel>(subItemViewModel));
            }

            // Only the root's children are bound, so the placeholder "Root" node itself never
            // appears as an item.
            this.leftMouseContextMenu.ItemsSource = dummyNode.Children;
        }

        /// <summary>
        /// Sets up the predefined.
        /// </summary>
        private void SetupPredefined()
        {
            // Rotations at indices 1 to 10 pair with the look directions at the same index; index
            // 0 is not set here.
            this.predefinedRotation[1] = Vector3D.Zero;
            this.predefinedRotation[2] = new Vector3D((float)Math.PI, (float)-Math.PI, 0);
            this.predefinedRotation[3] = new Vector3D(0, (float)(-Math.PI / 2), 0);
            this.predefinedRotation[4] = new Vector3D((float)Math.PI, (float)(-Math.PI / 2), 0);
            this.predefinedRotation[5] = new Vector3D((float)(-Math.PI / 2), (float)(-Math.PI / 2), 0);
            this.predefinedRotation[6] = new Vector3D((float)(Math.PI / 2), (float)(-Math.PI / 2), 0);
            this.predefinedRotation[7] = new Vector3D((float)(-1 * Math.PI / 4), (float)(-1 * Math.PI / 4), 0);
            this.predefinedRotation[8] = new Vector3D((float)(Math.PI / 4), (float)(-1 * Math.PI / 4), 0);
            this.predefinedRotation[9] = new Vector3D((float)(3 * Math.PI / 4), (float)(-1 * Math.PI / 4), 0);
            this.predefinedRotation[10] = new Vector3D((float)(-3 * Math.PI / 4), (float)(-1 * Math.PI / 4), 0);
            this.faceLookDirections[1] = new Vector3D(0, 0, -1);
            this.faceLookDirections[2] = new Vector3D(0, 0, 1);
            this.faceLookDirections[3] = new Vector3D(0, 1, 0);
            this.faceLookDirections[4] = new Vector3D(0, -1, 0);
            this.faceLookDirections[5] = new Vector3D(1, 0, 0);
            this.faceLookDirections[6] = new Vector3D(-1, 0, 0);
            // Each diagonal such as (1, 1, -1) has length √3, so dividing by it yields unit look
            // directions like the six axis entries.
            var sqrt = (float)Math.Sqrt(3);
            this.faceLookDirections[7] = new Vector3D(1, 1, -1) / sqrt;
            this.faceLookDirections[8] = new Vector3D(-1, 1, -1) / sqrt;
            this.faceLookDirections[9] = new Vector3D(-1, -1, -1) / sqrt;
            this.faceLookDirections[10] = new Vector3D(1, -1, -1) / sqrt;
        }

        /// <summary>
        /// Converts a screen point to normalized screen coordinates.
        /// </summary>
        /// <param name="point">
        /// The point.
        /// </param>
        /// <returns>
        /// The <see cref="Vector2"/>.
        /// </returns>
        private Vector2 ToNormalizedScreenCoordinates(Point point)
        {
            // X from 0 to Width maps to -1..1, and Y is flipped so the top maps to 1. Example: in
            // an 800×600 viewport, (200, 150) becomes (200/800·2−1, −(150/600·2−1)) = (−0.5, 0.5).
            return new Vector2(
              (float)((point.X / this.viewport.Width) * 2.0 - 1.0),
                     (float)-((point.Y / this.viewport.Height) * 2.0 - 1.0));
        }

        /// <summary>
        /// Unprojects from screen to db3 coordinates.
        /// </summary>
        /// <param name="point">
        /// The screen point.
        /// </param>
        /// <param name="z">
        /// The z order.
        /// </param>
        /// <returns>
        /// The <see cref="Vector3D"/>.
        /// </returns>
        private Vector3D Unproject(Vector2D point, double z)
        {
            // The 2D point gets z as its depth and is handed to the camera, which performs the
            // inverse projection.
            return this.Camera.Unproject(new Vector3D(point.X, point.Y, z));
        }

        /// <summary>
        /// Closes and releases the left mouse context menu.
        /// </summary>
        private void DoCloseLeftMouseContextMenu()
        {
            // The null check makes repeated closes harmless.
            if (this.leftMouseContextMenu != null)
            {
                this.leftMouseContextMenu.IsOpen = false;
                this.leftMouseContextMenu = null;
            }

            // The handler is removed even when no menu was open. Removing a handler that is not
            // subscribed does nothing to a .NET event.
            var window = System.Windows.Application.Current.MainWindow;
            if (window != null)
            {
                window.LocationChanged -= this.CloseLeftMouseContextMenu;
            }
        }

        /// <summary>
        /// Determines whether the intersection result is selectable by the active handler.
        /// </summary>
        private bool IsSelectable(IntersectionResult r) => this.ViewModeManager.ActiveHandler.CanPickItem(r);
    }
}
