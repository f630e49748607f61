namespace Alrinor.Sprout.Windows.Components.ViewModels
{
  using System;
  using System.Windows;
  using Caliburn.Micro;
  using Alrinor.Sprout.Dom;
  using Alrinor.Sprout.Dom.Gnss;
  using Alrinor.Sprout.Dom.Persistence;
  using Alrinor.Sprout.Model;
  using Alrinor.Sprout.Utility;
  using Alrinor.Sprout.Windows.Components.Contracts;
  using Alrinor.Sprout.Dom.Features;

  /// <summary>
  /// GNSSReferenceStation grid view model.
  /// </summary>
  public partial class GNSSReferenceStationGridViewModel : DomainItemViewModel, ISelectionExtensionProvider
  {
    /// <summary>
    /// The data provider display name
    /// </summary>
    private string dataProviderDisplayName;

    /// <summary>
    /// The WGS84 cartesian position
    /// </summary>
    private FastLazy<IPosition> wgs84CartesianPosition;

    /// <summary>
    /// The WGS84 ellipsoidal position
    /// </summary>
    private FastLazy<IPosition> wgs84EllipsoidalPosition;

    /// <summary>
    /// The antenna name
    /// </summary>
    private string antennaName;

    /// <summary>
    /// The distance
    /// </summary>
    private double distance;

    /// <summary>
    /// The is favourite
    /// </summary>
    private bool isFavourite;

    /// <summary>
    /// The position
    /// </summary>
    private IPosition position;

    /// <summary>
    /// The receiver name
    /// </summary>
    private string receiverName;

    /// <summary>
    /// The sampling rate
    /// </summary>
    private TimeSpan samplingRate;

    /// <summary>
    /// The satellite system
    /// </summary>
    private string satelliteSystem;

    /// <summary>
    /// The station identifier
    /// </summary>
    private string stationId;

    /// <summary>
    /// The station name
    /// </summary>
    private string stationName;

    /// <summary>
    /// The Style key
    /// </summary>
    private string styleKey;

    public GNSSReferenceStationGridViewModel(DomainItemViewModelContext context, IGNSSReferenceStation referenceStation, EntityRepresentation entityRepresentation)
      : base(context, (IDomainObject)referenceStation, entityRepresentation)
    {
      this.SetGNSSReferenceStation(referenceStation);
    }

    /// <summary>
    /// Gets the name of the antenna.
    /// </summary>
    /// <value>The name of the antenna.</value>
    public string AntennaName
    {
      get
      {
        return this.antennaName;
      }

      private set
      {
        this.antennaName = value;
      }
    }

    /// <summary>
    /// Gets or sets the name of the selected data provider.
    /// </summary>
    /// <value>The name of the selected data provider.</value>
    public string DataProviderDisplayName
    {
      get
      {
        return this.dataProviderDisplayName;
      }

      set
      {
        // Assigning the same value returns early and raises no change notification.
        if (this.dataProviderDisplayName == value)
        {
          return;
        }

        this.dataProviderDisplayName = value;
        // Change notification is raised only for this property; the other setters in this file
        // assign without notifying, so bound cells update only when the whole row is refreshed.
        this.NotifyOfPropertyChange("DataProviderDisplayName");
      }
    }

    /// <summary>
    /// Gets the distance.
    /// </summary>
    /// <value>The distance.</value>
    public double Distance
    {
      get
      {
        return this.distance;
      }

      set
      {
        this.distance = value;
      }
    }

    /// <summary>
    /// Gets the favourites image key.
    /// </summary>
    /// <value>
    /// The favourites image key.
    /// </value>
    public string FavouritesImageKey
    {
      get
      {
        // A favourite gets the small image key and a non-favourite the large one, so the key
        // depends only on the flag.
        return this.IsFavourite ? "Favourite" : "FavouriteLarge";
      }
    }

    /// <summary>
    /// Gets a display name.
    /// </summary>
    /// <returns>The display name.</returns>
    public override string FilterName
    {
      get
      {
        // The pieces are joined without separators, so a search term can match across the boundary
        // between identifier, name and provider. A null piece is joined as empty text.
        return base.FilterName + this.StationId + this.StationName + this.DataProviderDisplayName;
      }
    }

    /// <summary>
    /// Gets or sets the IsFavourite Favourite flag.
    /// </summary>
    /// <value>
    /// The Favourite flag.
    /// </value>
    public bool IsFavourite
    {
      get
      {
        return this.isFavourite;
      }

      set
      {
        this.isFavourite = value;
      }
    }

    /// <summary>
    /// Gets the position.
    /// </summary>
    /// <value>The position.</value>
    public IPosition Position
    {
      get
      {
        return this.position;
      }

      private set
      {
        // Positions are compared by reference, so an equal position held in a different instance
        // still replaces the stored one.
        if (this.position == value)
        {
          return;
        }

        this.position = value;
      }
    }

    /// <summary>
    /// Gets the name of the receiver.
    /// </summary>
    /// <value>The name of the receiver.</value>
    public string ReceiverName
    {
      get
      {
        return this.receiverName;
      }

      private set
      {
        if (this.receiverName == value)
        {
          return;
        }

        this.receiverName = value;
      }
    }

    /// <summary>
    /// Gets the sampling rate.
    /// </summary>
    /// <value>The sampling rate.</value>
    public TimeSpan SamplingRate
    {
      get
      {
        return this.samplingRate;
      }

      private set
      {
        this.samplingRate = value;
      }
    }

    /// <summary>
    /// Gets the satellite system.
    /// </summary>
    /// <value>The satellite system.</value>
    public string SatelliteSystem
    {
      get
      {
        return this.satelliteSystem;
      }

      private set
      {
        this.satelliteSystem = value;
      }
    }

    /// <summary>
    /// Gets the station identifier.
    /// </summary>
    /// <value>The identifier.</value>
    public string StationId
    {
      get
      {
        return this.stationId;
      }

      private set
      {
        if (this.stationId == value)
        {
          return;
        }

        this.stationId = value;
      }
    }

    /// <summary>
    /// Gets the name of the station.
    /// </summary>
    /// <value>The name of the station.</value>
    public string StationName
    {
      get
      {
        return this.stationName;
      }

      private set
      {
        if (this.stationName == value)
        {
          return;
        }

        this.stationName = value;
      }
    }

    /// <summary>
    /// Gets the style key.
    /// </summary>
    /// <value>
    /// The style key.
    /// </value>
    public string StyleKey
    {
      get
      {
        return this.styleKey;
      }

      private set
      {
        this.styleKey = value;
      }
    }

    /// <summary>
    /// Gets the WGS84 cartesian X.
    /// </summary>
    /// <value>The WGS84 cartesian X.</value>
    public double WGS84CartesianX
    {
      get
      {
        // The cartesian lazy is evaluated on first read, and X, Y and Z then share that single
        // result.
        return this.wgs84CartesianPosition.Value.X;
      }
    }

    /// <summary>
    /// Gets the WGS84 cartesian Y.
    /// </summary>
    /// <value>The WGS84 cartesian Y.</value>
    public double WGS84CartesianY
    {
      get
      {
        return this.wgs84CartesianPosition.Value.Y;
      }
    }

    /// <summary>
    /// Gets the WGS84 cartesian Z.
    /// </summary>
    /// <value>The WGS84 cartesian Z.</value>
    public double WGS84CartesianZ
    {
      get
      {
        return this.wgs84CartesianPosition.Value.Z;
      }
    }

    /// <summary>
    /// Gets the WGS84 ellipsoidal height.
    /// </summary>
    /// <value>
    /// The WGS84 ellipsoidal height.
    /// </value>
    public double WGS84EllipsoidalHeight
    {
      get
      {
        // The ellipsoidal position keeps latitude in X, longitude in Y and height in Z, so these
        // three getters must keep that mapping.
        return this.wgs84EllipsoidalPosition.Value.Z;
      }
    }

    /// <summary>
    /// Gets the WGS84 latitude.
    /// </summary>
    /// <value>The WGS84 latitude.</value>
    public double WGS84Latitude
    {
      get
      {
        // Reading this forces the lazy position to be computed on first access; it throws if the
        // lazy has not been assigned.
        return this.wgs84EllipsoidalPosition.Value.X;
      }
    }

    /// <summary>
    /// Gets the WGS84 longitude.
    /// </summary>
    /// <value>The WGS84 longitude.</value>
    public double WGS84Longitude
    {
      get
      {
        return this.wgs84EllipsoidalPosition.Value.Y;
      }
    }

    /// <summary>
    /// Gets the selection extension.
    /// </summary>
    /// <returns>
    /// The selection extension as an object.
    /// </returns>
    public object GetSelectionExtension()
    {
      // A new extension object is built on every call, so changes to it never reach this row; only
      // the data provider display name is copied.
      GNSSReferenceStationSelectionExtension result = new GNSSReferenceStationSelectionExtension();
      result.DataProviderDisplayName = this.dataProviderDisplayName;

      return result;
    }

    /// <summary>
    /// Updates the gnss reference station.
    /// </summary>
    /// <param name="newReferenceStation">The new reference station.</param>
    /// <param name="entityRepresentation">The entity representation.</param>
    public void UpdateGNSSReferenceStation(GNSSReferenceStation newReferenceStation, EntityRepresentation entityRepresentation)
    {
      // Replacement goes through the base ReplaceDomainObject, which leads to
      // OnReplaceDomainObject below, where the displayed fields are refreshed.
      this.ReplaceDomainObject(newReferenceStation, entityRepresentation);
    }

    /// <summary>
    /// Called when [replace domain object].
    /// </summary>
    /// <param name="oldObject">The old object.</param>
    /// <param name="newObject">The new object.</param>
    protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
    {
      // The base replacement runs before the station fields are refreshed, so the row is rebuilt
      // from the object it now holds.
      base.OnReplaceDomainObject(oldObject, newObject);
      // The cast assumes the replacement is always a reference station; any other domain object
      // throws an InvalidCastException after the base replacement has already run.
      this.SetGNSSReferenceStation((IGNSSReferenceStation)newObject);
    }

    /// <summary>
    /// Copies the station's columns; the WGS84 positions are computed on first read.
    /// </summary>
    private void SetGNSSReferenceStation(IGNSSReferenceStation referenceStation)
    {
      this.Reset();

      this.StationId = referenceStation.StationId;
      this.StationName = referenceStation.Name;
      this.Position = referenceStation.Position;
      this.IsFavourite = referenceStation.IsFavourite;
      this.SamplingRate = referenceStation.SamplingRate;
      this.SatelliteSystem = EnumTranslationProvider.GetTranslation(referenceStation.SatelliteSystem);
      this.ReceiverName = referenceStation.ReceiverName;
      this.AntennaName = referenceStation.AntennaName;
      this.wgs84CartesianPosition = new FastLazy<IPosition>(referenceStation.WGS84CartesianPosition);
      this.wgs84EllipsoidalPosition = new FastLazy<IPosition>(referenceStation.WGS84EllipsoidalPosition);
    }

    /// <summary>
    /// Resets this instance.
    /// </summary>
    private void Reset()
    {
      this.DataProviderDisplayName = string.Empty;
      this.StationId = string.Empty;
      this.Position = null;
      // Only the cartesian lazy is cleared; reading WGS84CartesianX, Y or Z after this throws a
      // NullReferenceException until the lazy is assigned again.
      this.wgs84CartesianPosition = null;
      this.StationName = string.Empty;
      // After a reset the row shows as a favourite, so FavouritesImageKey returns "Favourite".
      this.IsFavourite = true;
      this.StyleKey = "BIM.AppUi.StationGrid.MinimizeFavourite";
    }
  }
}
