/*
 * Renders a set of entities to an encoded image by hosting a view model inside a hidden window. A
 * background task waits for the view to load, asks the view model to draw and encode into the
 * target stream, then closes the window, and closing it lets the window call on the calling thread
 * return. The view model is disposed in the finally block whether or not anything was drawn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;
using Alrinor.Sprout.Data;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using static Alrinor.Sprout.Windows.WindowUtils;

namespace Alrinor.Sprout.Windows.Components.Geospatial;

[Export(typeof(IMapRenderImageExport))]
internal sealed class MapRenderImageProvider : IMapRenderImageExport
{
    public void CreateRenderImage(IEnumerable<IEntity> entities, int width, int height,
        IGeospatialServiceSettings geospatialServiceSettings, BitmapEncoder encoder, Stream target)
    {
        // The geospatialServiceSettings argument is not checked here and is passed straight to the
        // view model.
        if (entities == null)
        {
            throw new ArgumentNullException("entities");
        }

        // Width and height must be at least 1. The argument name is passed as the exception
        // message, not as its parameter name.
        if (width <= 0)
        {
            throw new ArgumentException("width");
        }

        if (height <= 0)
        {
            throw new ArgumentException("height");
        }

        if (encoder == null)
        {
            throw new ArgumentNullException("encoder");
        }

        if (target == null)
        {
            throw new ArgumentNullException("target");
        }

        var mapRenderImageContainerViewModel = new MapRenderImageContainerViewModel(width, height);
        try
        {
            // The task is started before the window is shown so that it is already waiting on
            // ViewLoaded. It is never awaited; its end is seen only through the window closing.
            Task.Run(delegate
            {
                // If the view has not loaded within five seconds, nothing is drawn and the window
                // is closed, so the modal call below returns.
                if (!mapRenderImageContainerViewModel.ViewLoaded.Wait(TimeSpan.FromSeconds(5.0)))
                {
                    mapRenderImageContainerViewModel.CloseScreen(false);
                    return;
                }

                mapRenderImageContainerViewModel.CreateRenderImage(entities, geospatialServiceSettings, encoder,
                    target);
                // The result of this wait is ignored, so after at most five seconds the window is
                // closed with true whether or not the map finished loading.
                mapRenderImageContainerViewModel.MapLoaded.Wait(TimeSpan.FromSeconds(5.0));
                mapRenderImageContainerViewModel.CloseScreen(true);
            });
            // Shown hidden, so the map draws without appearing on screen.
            WindowManager.ShowRadWindow(
                mapRenderImageContainerViewModel,
                new Dictionary<string, object>
                {
                    {
                        "Visibility", Visibility.Hidden
                    },
                    {
                        "AllowsTransparency", false
                    }
                });
        }
        finally
        {
            // The null-conditional guards a value that the constructor call above never leaves
            // null.
            mapRenderImageContainerViewModel?.Dispose();
        }
    }
}
