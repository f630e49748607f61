/*
 * Keeps a panorama's tiles in step with the owning viewer's pan and zoom. RefreshTileSizes maps
 * each tile's own coordinates to screen space through the owner's Scale and X/Y offset, stores the
 * result on the tile, and switches its resolution by visibility and magnification. It then asks
 * the owner to recompute pick locations. UnloadHighresTiles drops every tile back to low
 * resolution. The icon key and resolution text describe the panorama's image for display.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
  public sealed partial class PanoramaViewModel : PropertyChangedBase, IContainsImage
  {
    /// <summary>
    /// Supplies Scale, X, Y and the viewport size, which are read again on every refresh.
    /// </summary>
    private readonly ImageStationViewerViewModel owner;

    private bool isHighlighted;
    private double maxX;
    private double maxY;
    private readonly IPanorama panorama;
    private readonly List<MultiResolutionImageViewModel> tiles;
    private Dictionary<string, MultiResolutionImageViewModel> entityTileMap;
    private readonly IImage image;

    public string ImageIconKey
    {
      get
      {
        // Low-resolution masks get the low-res icon; every other image kind gets the high-res mask
        // icon.
        return (Image.ImageKind == ImageKind.LowResolutionMask) ?
          ImageStationViewerViewModel.LowResMaskIconKey :
          ImageStationViewerViewModel.HighResMaskIconKey;
      }
    }

    public string ImageResolutionString
    {
      get
      {
        // For example, a 1024 by 768 image gives "1024×768"; low-resolution masks show nothing.
        return (Image.ImageKind != ImageKind.LowResolutionMask) ?
          String.Format("{0}×{1}", Image.Width, Image.Height) :
          string.Empty;
      }
    }

    public double MaxX
    {
      get
      {
        return maxX;
      }

      private set
      {
        maxX = value;
      }
    }

    public double MaxY
    {
      get
      {
        return maxY;
      }

      private set
      {
        maxY = value;
      }
    }

    public IPanorama Panorama
    {
      get
      {
        return panorama;
      }
    }

    public List<MultiResolutionImageViewModel> Tiles
    {
      get
      {
        return tiles;
      }
    }

    public Dictionary<string, MultiResolutionImageViewModel> EntityTileMap
    {
      get 
      { 
        return entityTileMap; 
      }

      private set
      {
        entityTileMap = value;
      }
    }

    public IImage Image
    {
      get
      {
        return image;
      }
    }

    public bool IsHighlighted
    {
      get
      {
        return isHighlighted;
      }

      set
      {
        isHighlighted = value;

        // Only this property raises change notification; the MaxX and MaxY setters do not.
        NotifyOfPropertyChange("IsHighlighted");
      }
    }

    public void RefreshTileSizes()
    {
      foreach (var mrivm in tiles)
      {
        // Example: tile X 100, width 200, owner X 10, Scale 0.5 gives screen X 60 and width 100.
        var actualWidth = mrivm.Width * owner.Scale;

        var actualX = owner.X + mrivm.X * owner.Scale;

        var actualY = owner.Y + mrivm.Y * owner.Scale;

        var actualHeight = mrivm.Height * owner.Scale; 

        // Check whether it's actually visible
        {
          var actualRect = new Rect(actualX, actualY, actualWidth, actualHeight);

          mrivm.ScreenPosition = actualRect;

          // Hidden only when the tile lies wholly beyond one viewport edge; partial overlap counts
          // as visible.
          if (actualRect.Left > owner.ViewportWidth ||
              actualRect.Right < 0 ||
              actualRect.Top > owner.ViewportHeight ||
              actualRect.Bottom < 0)
          {
            // Is not visible, unload anything possible
            if (mrivm.IsHighResolution)
            {
              mrivm.LoadLowResolution();
            }

            continue;
          }

          // On-screen width over thumbnail width: 100 px shown against a 64 px thumbnail gives
          // about 1.56, so the thumbnail would be stretched and the high-resolution image is
          // requested.
          var tileDimensionsRatio = actualWidth / mrivm.ThumbnailWidth;

          if (tileDimensionsRatio > 1)
          {
            if (mrivm.IsHighResolution == false)
            {
              mrivm.BeginLoadHighResolution();
            }
          }
          else
          {
            if (mrivm.IsHighResolution)
            {
              mrivm.LoadLowResolution();
            }
          }
        }
      }

      // Runs after the loop, even when there are no tiles.
      owner.RefreshPickLocations();
    }

    public void UnloadHighresTiles()
    {
      foreach (var tvm in tiles)
      {
        if (tvm.IsHighResolution)
        {
          tvm.LoadLowResolution();
        }
      }
    }
  }
}
