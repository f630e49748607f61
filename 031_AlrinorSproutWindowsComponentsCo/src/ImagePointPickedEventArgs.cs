namespace Alrinor.Sprout.Windows.Components.Contracts
{
  using System;
  using Alrinor.Sprout.Dom.Imaging;

  /// <summary>
  /// Event creator who creates events of <see cref="ImagePointPicked"/> type.
  /// </summary>
  public sealed class ImagePointPickedEventArgs :
    EventArgs
  {
    /// <summary>
    /// Gets <see cref="IImageGroup"/> associated with the given event.
    /// </summary>
    public IImageGroup ImageGroup
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets image station associated with the given event, if possible (if
    /// not, <see cref="Panorama"/> or <see cref="Tile"/> will be non-null).
    /// </summary>
    public IImageStation ImageStation
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets panorama associated with the given event, if possible (if not,
    /// <see cref="ImageStation"/> or <see cref="Tile"/> will be non-null).
    /// </summary>
    public IPanorama Panorama
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets tile associated with the given event, if possible (if not,
    /// <see cref="ImageStation"/> or <see cref="Panorama"/> will be non-
    /// null).
    /// </summary>
    public IImage Tile
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the X-coordinate of the image point associated with given picked event.
    /// x is a value of left to right accross the image and must be in the range of [0, image.Width -1  ].
    /// </summary>
    public double X
    {
      get;
      private set;
    }

    /// <summary>
    /// Gets the Y-coordinate of the image point associated with given picked event.
    /// y is a value of top to bottom down the image and must be in the range of [0, image.Height -1  ]
    /// </summary>
    public double Y
    {
      get;
      private set;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ImagePointPickedEventArgs"/> class.
    /// </summary>
    /// <param name="imageGroup">
    /// Image group associated with this event (not <c>null</c>).
    /// </param>
    /// <param name="imageStation">
    /// Image station associated with the given event, if possible (if not
    /// <c>null</c>, <paramref name="panorama"/> or <paramref name="tile"/>
    /// must be non-null).
    /// </param>
    /// <param name="panorama">
    /// Panorama associated with the given event, if possible (if not
    /// <c>null</c>, <paramref name="imageStation"/> or
    /// <paramref name="tile"/> must be non- null).
    /// </param>
    /// <param name="tile">
    /// Tile associated with the given event, if possible (if not <c>null</c>,
    /// <paramref name="imageStation"/> or <paramref name="panorama"/> must
    /// be non-null).
    /// </param>
    /// <param name="x">
    /// The X-coordinate of the image point associated with the given
    /// picking.
    /// x is a value of left to right accross the image and must be in the range of [0, image.Width -1 ].
    /// </param>
    /// <param name="y">
    /// The Y-coordinate of the image point associated with the given
    /// picking.
    /// y is a value of top to bottom down the image and must be in the range of [0, image.Height -1  ].
    /// </param>
    public ImagePointPickedEventArgs(
      IImageGroup imageGroup,
      IImageStation imageStation,
      IPanorama panorama,
      IImage tile,
      double x,
      double y)
    {
      // Only imageGroup and tile are always required here, so an instance always has a
      // non-null ImageGroup and Tile, while ImageStation and Panorama may be null.
      if (imageGroup == null)
        throw new ArgumentNullException(/*MSGID*/"imageGroup");

      // This check throws only when imageStation, panorama and tile are all null, so a pick on a
      // panorama or tile can be reported without a station.
      if (imageStation == null && panorama == null && tile == null)
        throw new ArgumentNullException(/*MSGID*/"imageStation");

      // Tile is always required, whatever station or panorama is passed.
      if (tile == null)
        throw new ArgumentNullException(/*MSGID*/"tile");

      this.ImageGroup = imageGroup;
      this.ImageStation = imageStation;
      // Panorama is stored without a check, so handlers must test it for null before use.
      this.Panorama = panorama;
      this.Tile = tile;
      // X and Y are stored as given, with no range check against the image size; the stated [0,
      // Width - 1] and [0, Height - 1] ranges are not enforced here.
      this.X = x;
      this.Y = y;
    }
  }
}
