using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace.Project;

namespace Alrinor.Sprout.Windows.Components.Imaging.Tools
{
  public sealed partial class PanoramaViewModel
  {
    /// <summary>
    /// The image's panorama (its tiles) when the project holds one for it, else the image alone;
    /// IsUsedInComputation tells whether the image takes part in the forward intersection.
    /// </summary>
    internal PanoramaViewModel(ImageStationViewerViewModel owner, IImage image, ProjectPerspective project, IEnumerable<IImage> usedInComputationImages)
      : this(owner, image, FindPanorama(project, image), new ImageProvider(project), owner.IndexOnOwner)
    {
      IsUsedInComputation = usedInComputationImages != null && usedInComputationImages.Contains(image);
    }

    internal PanoramaViewModel(IPanorama panorama, ImageProvider imageProvider, ImageStationViewerViewModel owner)
      : this(owner, panorama.Image, panorama, imageProvider, owner.IndexOnOwner)
    {
    }

    internal PanoramaViewModel(IImage image, ImageProvider imageProvider, ImageStationViewerViewModel owner, int index)
      : this(owner, image, null, imageProvider, index)
    {
    }

    /// <summary>
    /// Lays the tiles side by side from left to right, each overlapping the one before by the
    /// panorama's horizontal overlap; an image without panorama is its own single tile.
    /// </summary>
    private PanoramaViewModel(ImageStationViewerViewModel owner, IImage image, IPanorama panorama, ImageProvider imageProvider, int index)
    {
      this.owner = owner ?? throw new ArgumentNullException(nameof(owner));
      this.image = image ?? throw new ArgumentNullException(nameof(image));
      this.panorama = panorama;
      this.tiles = new List<MultiResolutionImageViewModel>();
      this.EntityTileMap = new Dictionary<string, MultiResolutionImageViewModel>();

      var tileImages = panorama?.Tiles?.Where(tile => tile != null).ToList();
      if (tileImages == null || tileImages.Count == 0)
        tileImages = new List<IImage> { image };

      double x = 0;
      for (int column = 0; column < tileImages.Count; column++)
      {
        var tile = new TileViewModel(imageProvider, tileImages[column], index + "_" + column) { Column = column, Row = 0, X = x, Y = 0 };
        tiles.Add(tile);
        EntityTileMap[tileImages[column].IdNoThrow() ?? column.ToString()] = tile;

        MaxX = System.Math.Max(MaxX, x + tile.Width);
        MaxY = System.Math.Max(MaxY, tile.Height);
        x += tile.Width - (panorama?.HorizontalOverlap ?? 0);
      }
    }

    public bool IsUsedInComputation { get; private set; }

    private static IPanorama FindPanorama(ProjectPerspective project, IImage image)
    {
      Panorama panorama;
      return project?.QueryCache != null && image != null && project.QueryCache.ImageToPanorama.TryGetValue(image, out panorama) ? panorama : null;
    }
  }
}
