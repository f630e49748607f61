/*
 * Builds the KML pieces for exporting TPS instrument setups: a schema data record of formatted
 * field values per setup, a list of image data, and HTML balloon styles that lay those fields out.
 * GetSchemaData fills each field from the setup, its technical point and an ExtendedPosition,
 * formatting distances and angles with the project's unit settings. The balloon text builders
 * share GetSharedPropertyCategories, so the field names written into the schema data and the names
 * shown in the balloon come from the same KmlFields constants. The shared style serves many
 * placemarks through its Id, while the inline style also adds one category per image of the
 * setup's point.
 */
namespace Alrinor.Sprout.Data.Kml.Export
{
  using Assets;
  using Base;
  using Dom;
  using Dom.Cache;
  using Dom.Extended;
  using Dom.Features;
  using Dom.Imaging;
  using Dom.Persistence.Settings;
  using Dom.Tps;
  using Dom.Tps.Applications;
  using global::SharpKml.Base;
  using global::SharpKml.Dom;
  using Media;
  using Properties;
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.IO;
  using System.Linq;
  using System.Web.UI;
  using Utility;
  using Workspace;

  /// <summary>
  /// Instance members read the export path and schema from the two object fields; the balloon style
  /// members are static and need no instance.
  /// </summary>
  internal sealed class TPSInstrumentSetupSchema
  {
    /// <summary>
    /// Both fields are typed object and cast on each use: path to string as the export base folder,
    /// schema to Schema.
    /// </summary>
    private readonly object path;
    private readonly object schema;

    internal static string TPSInstrumentSetupBallonStyleId { get; } = KmlFields.TPSInstrumentSetupBallonStyleId;

    internal static string TPSInstrumentSetupType { get; } = KmlFields.TPSInstrumentSetupSchemaId;

    /// <summary>
    /// Prefixes the schema id with '#' to make a fragment reference, so a type id of "abc" gives
    /// "#abc".
    /// </summary>
    internal static string TPSInstrumentSetupTypeId { get; } = $"#{TPSInstrumentSetupType}";

    internal Schema Schema => (Schema)this.schema;

    /// <summary>
    /// Casts the stored schema on each read, so a field holding another type throws
    /// InvalidCastException here and in every caller.
    /// </summary>
    internal string SchemaUrl => (string)((Schema)this.schema).Id;

    /// <summary>
    /// Used when a setup needs its own balloon, because the text lists that setup's images; the
    /// shared style cannot carry per-setup content.
    /// </summary>
    internal static BalloonStyle GetInlineBalloonStyle(object setup, object querycache, CoordinateOrder coordinateOrder)
    {
      // Color32 takes alpha first, so 255 makes the background opaque, and the equal 162 channels
      // make it grey.
      var balloonStyle = new BalloonStyle
      {
        BackgroundColor = new Color32(255, 162, 162, 162)
      };
      balloonStyle.Text = TPSInstrumentSetupSchema.GetInlineBalloonStyleText(setup, querycache, coordinateOrder);
      return balloonStyle;
    }

    /// <summary>
    /// Unlike the inline style, this one has an Id, so placemarks can point to a single copy
    /// instead of each carrying the HTML.
    /// </summary>
    internal static BalloonStyle GetSharedBalloonStyle(CoordinateOrder coordinateOrder)
    {
      var balloonStyle = new BalloonStyle
      {
        Id = (string)TPSInstrumentSetupSchema.TPSInstrumentSetupBallonStyleId,
        BackgroundColor = new Color32(255, 162, 162, 162),
        Text = TPSInstrumentSetupSchema.GetSharedBalloonStyleText(coordinateOrder)
      };
      return balloonStyle;
    }

    /// <summary>
    /// Collects KML data entries for every image linked to the setup's technical point, placing
    /// image files under the Images category folder of the export path.
    /// </summary>
    internal IEnumerable<Data> GetCustomData(ISetup setup, DataContext dataContext)
    {
      var queryCache = dataContext.QueryCache;
      var tp = setup.TechnicalPoint;
      // Without a technical point there is no key for the image lookup, so an empty sequence is
      // returned instead of an error.
      if (tp is null)
      {
        return Enumerable.Empty<Data>();
      }

      // Each CreateData call yields a group of entries; null groups are dropped by the Where
      // filter, and the remaining groups are flattened into this list.
      var list = new List<Data>();

      // images
      foreach (var item in queryCache.EntityToImage[tp].ToList()
        .Select(image => image.CreateData(Path.Combine((string)this.path, Resources.Category_Images), dataContext))
        .Where(imageData => imageData != null))
      {
        list.AddRange(item);
      }

      return list;
    }

    /// <summary>
    /// Builds the per-setup data record whose field names match the PropertyDefinitions in
    /// GetSharedPropertyCategories, so the balloon template can fill its fields from it.
    /// </summary>
    internal SchemaData GetSchemaData(ITPSInstrumentSetup tpsInstrumentSetup, DataContext dataContext)
    {
      IUnitSettings units;
      PredefinedLayers predefinedLayers;
      ITechnicalPoint tp;
      EntityRepresentation representation;
      // The switch gates the fetching of dependencies on a non-null setup; a missing unit settings
      // or representation provider raises ArgumentException, not ArgumentNullException.
      switch (tpsInstrumentSetup)
      {
        case null:
          throw new ArgumentNullException(nameof(tpsInstrumentSetup));

        default:
          units = (IUnitSettings)dataContext.ProjectSettings.UnitSettings;
          if (units is null)
          {
            throw new ArgumentException(nameof(units));
          }

          var provider = dataContext.EntityRepresentationProvider;
          if (provider is null)
          {
            throw new ArgumentException(nameof(provider));
          }
          // Predefined layers are not null-checked; the colour step below dereferences this value
          // directly, so it must be present.
          predefinedLayers = (PredefinedLayers)dataContext.PredefinedLayers;
          tp = (ITechnicalPoint)tpsInstrumentSetup.TechnicalPoint;
          // The representation supplies both the label and the icon key used in the first two
          // fields.
          representation = (EntityRepresentation)provider.GetRepresentation(tp);
          break;
      }

      // SchemaUrl is relative, so a stored id such as "#abc" links the record to the schema
      // declared in the same document.
      var schemaData = new SchemaData
      {
        SchemaUrl = new Uri(this.SchemaUrl, UriKind.Relative)
      };

      // label
      schemaData.AddData(new global::SharpKml.Dom.SimpleData
      {
        Name = (string)KmlFields.SimpleFieldLabel,
        Text = (string)(representation.Label)
      });

      // imageKey
      schemaData.AddData(new global::SharpKml.Dom.SimpleData
      {
        // The icon path is made relative to the Icons category folder under the export path.
        Name = (string)KmlFields.SimpleFieldImageKey,
        Text = (string)AssetsProvider.GetRelativeIconPath(Path.Combine((string)this.path, Resources.Category_Icons), Utilities.GetIcon(representation.ImageKey))
      });

      // positionSource
      schemaData.AddData(new global::SharpKml.Dom.SimpleData
      {
        Name = (string)KmlFields.SimpleFieldPositionSource,
        Text = (string)tp.PointId()
      });

      // pointRole
      schemaData.AddData(new global::SharpKml.Dom.SimpleData
      {
        Name = (string)KmlFields.SimpleFieldPointRole,
        Text = EnumTranslationProvider.GetTranslation(tp.PointRole)
      });

      // dateTime
      schemaData.AddData(new global::SharpKml.Dom.SimpleData
      {
        Name = (string)KmlFields.SimpleFieldDateTime,
        Text = (string)tp.DateTime.AsDateTime()
      });

      // instrumentHeight
      {
        // Instrument height is written in the project's distance units, like every other length in
        // this record.
        var value = tpsInstrumentSetup.InstrumentHeight;
        schemaData.AddData(new global::SharpKml.Dom.SimpleData
        {
          Name = (string)KmlFields.SimpleFieldInstrumentHeight,
          Text = (string)value.AsDistance((object)units)
        });
      }

      // instrumentType
      var instrumentInfo = tpsInstrumentSetup.InstrumentInfo;
      schemaData.AddData(new global::SharpKml.Dom.SimpleData
      {
        // A setup with no instrument info gets the empty-string resource instead of a null text.
        Name = (string)KmlFields.SimpleFieldInstrumentType,
        Text = (string)(instrumentInfo is null ? Resources.EmptyString : instrumentInfo.Name)
      });

      // color
      {
        // The layer is read before the colour choice because it is the fallback when the setup has
        // no style of its own.
        var layer = (IPredefinedLayer)predefinedLayers.TPSObservation;
        var setupStyle = ((Alrinor.Sprout.Dom.ISetup)tpsInstrumentSetup).SetupStyle;
        // Colour comes from the setup style's stroke if a style is set, otherwise from the layer
        // style's stroke, and Black only when there is no layer either.
        var color = setupStyle != null
          ? ((ISetupStyle)setupStyle).StrokeColor
          : layer is null ? Color.Black : ((ILayer)layer).Style.StrokeColor;
        schemaData.AddData(new global::SharpKml.Dom.SimpleData
        {
          Name = (string)KmlFields.SimpleFieldColor,
          Text = string.Format(CultureInfo.InvariantCulture, "{0}", color.ToBgr())
        });
        // The label is computed in every case but only written when the setup has its own style; a
        // setup without one shows the by-layer resource text instead.
        var label = PredefinedColor.IsKnownColor(color)
          ? PredefinedColor.GetColorName(color)
          : color.ToString();
        schemaData.AddData(new global::SharpKml.Dom.SimpleData
        {
          // This test repeats the setupStyle null check above, so the by-layer text appears
          // exactly when the colour came from the layer or the Black fallback.
          Name = (string)KmlFields.SimpleFieldColorLabel,
          Text = (string)(((Alrinor.Sprout.Dom.ISetup)tpsInstrumentSetup).SetupStyle is null ? Resources.ExtendedData_Name_ByLayer : label)
        });
      }

      // ExtendedPosition derives the local grid position and the heights from the point using the
      // ordinate and transformation providers in the data context.
      var extendedPosition = new Alrinor.Sprout.Dom.Extended.ExtendedPosition(tp, dataContext.OrdinateProvider, dataContext.TransformationSetProvider);
      var localGridPosition = extendedPosition.LocalGridPosition;

      // easting
      schemaData.AddData(new global::SharpKml.Dom.SimpleData
      {
        // Easting is taken from the Y ordinate and northing from X below; when there is no local
        // grid position both get NaN, which is still passed through AsDistance.
        Name = (string)KmlFields.SimpleFieldEasting,
        Text = (string)(localGridPosition is null ? double.NaN : localGridPosition.Y).AsDistance((object)units)
      });

      // northing
      schemaData.AddData(new global::SharpKml.Dom.SimpleData
      {
        // Northing uses X, the counterpart of the Y used for easting above.
        Name = (string)KmlFields.SimpleFieldNorthing,
        Text = (string)(localGridPosition is null ? double.NaN : localGridPosition.X).AsDistance((object)units)
      });

      // orthoHeight
      {
        // The three heights and the geoid separation all come from the same ExtendedPosition, so
        // they share its transformation.
        var value = extendedPosition.OrthometricHeight;
        schemaData.AddData(new global::SharpKml.Dom.SimpleData
        {
          Name = (string)KmlFields.SimpleFieldOrthometricHeight,
          Text = (string)value.AsDistance((object)units)
        });
      }

      // ellipHeight
      schemaData.AddData(new global::SharpKml.Dom.SimpleData
      {
        Name = (string)KmlFields.SimpleFieldEllipsoidalHeight,
        Text = (string)extendedPosition.EllipsoidalHeight.AsDistance((object)units)
      });

      // geoidSeparation
      {
        var value = extendedPosition.GeoidSeparation;
        schemaData.AddData(new global::SharpKml.Dom.SimpleData
        {
          Name = (string)KmlFields.SimpleFieldGeoidSeparation,
          Text = (string)(value.AsDistance((object)units))
        });
      }

      // method
      schemaData.AddData(new global::SharpKml.Dom.SimpleData
      {
        // The method is a translated enum name, so its text follows the translation provider, not
        // the project's unit settings.
        Name = (string)KmlFields.SimpleFieldMethod,
        Text = EnumTranslationProvider.GetTranslation(((Alrinor.Sprout.Dom.ISetup)tpsInstrumentSetup).SetupApplicationMethod())
      });

      // azimuth
      {
        // Azimuth is computed by a method call, while the orientation correction below reads a
        // stored property; both go through AsAngle with true as the second argument.
        var value = tpsInstrumentSetup.Azimuth();
        schemaData.AddData(new global::SharpKml.Dom.SimpleData
        {
          Name = (string)KmlFields.SimpleFieldAzimuth,
          Text = (string)(value.AsAngle((object)units, true))
        });
      }

      // orientationCorrection
      {
        var value = tpsInstrumentSetup.OrientationAzimuth;
        schemaData.AddData(new global::SharpKml.Dom.SimpleData
        {
          Name = (string)KmlFields.SimpleFieldOrientationCorrection,
          Text = (string)(value.AsAngle((object)units, true))
        });
      }
      // The values are added in a fixed order, but the balloon places them by field name, not by
      // position.
      return schemaData;
    }

    /// <summary>
    /// Writes a full HTML fragment, head with embedded styles and then body, for one setup's
    /// balloon, followed by one property category per image of its technical point.
    /// </summary>
    private static string GetInlineBalloonStyleText(object setup, object queryCache, CoordinateOrder coordinateOrder)
    {
      var tp = (ITechnicalPoint)((ISetup)setup).TechnicalPoint;
      // A setup without a technical point gets an empty balloon text, not a partial HTML document.
      if (tp is null)
      {
        return string.Empty;
      }

      // An invariant-culture writer keeps any culture-sensitive formatting in the HTML independent
      // of the machine locale.
      var stringWriter = new StringWriter(CultureInfo.InvariantCulture);
      using (var htmlTextWriter = new HtmlTextWriter(stringWriter))
      {
        // head
        htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Head);

        // style
        htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Style);
        // Both style sheets go inside a single style element; the two RenderEndTag calls then
        // close style and head in that order.
        htmlTextWriter.AddEmbeddedStyle(Base.Properties.Resources.EmbeddedStyles);
        htmlTextWriter.AddEmbeddedStyle(Base.Properties.Resources.BalloonStyles);
        htmlTextWriter.RenderEndTag();
        htmlTextWriter.RenderEndTag();

        // body
        htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Body);

        // entityRepresentation
        htmlTextWriter.AddEntityRepresentation(TPSInstrumentSetupSchema.TPSInstrumentSetupType, KmlFields.SimpleFieldImageKey, (string)KmlFields.SimpleFieldLabel);

        // categories
        var propertyCategories = GetSharedPropertyCategories(coordinateOrder).ToList();

        // images
        var images = ((IQueryCache)queryCache).EntityToImage[tp].ToList();
        // Image categories are appended after the shared ones, so the station, coordinate and
        // orientation sections always come first.
        if (images.Count > 0)
        {
          propertyCategories.AddRange(images.Select(image => image.CreatePropertyCategory(TPSInstrumentSetupType)));
        }

        // Categories are written inside the body opened above; the final RenderEndTag closes that
        // body.
        foreach (var propertyCategory in propertyCategories)
        {
          htmlTextWriter.AddPropertyCategory(propertyCategory);
        }

        htmlTextWriter.RenderEndTag();
      }

      // Read after the using block, because StringWriter keeps its text after the wrapping
      // HtmlTextWriter is disposed.
      return stringWriter.ToString();
    }

    /// <summary>
    /// Same layout as the inline text but without images, so the result depends only on the
    /// coordinate order and can serve every setup.
    /// </summary>
    private static string GetSharedBalloonStyleText(CoordinateOrder coordinateOrder)
    {
      var stringWriter = new StringWriter(CultureInfo.InvariantCulture);

      using (var htmlTextWriter = new HtmlTextWriter(stringWriter))
      {
        // head
        htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Head);

        // style
        htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Style);
        htmlTextWriter.AddEmbeddedStyle(Base.Properties.Resources.EmbeddedStyles);
        htmlTextWriter.AddEmbeddedStyle(Base.Properties.Resources.BalloonStyles);
        htmlTextWriter.RenderEndTag();
        htmlTextWriter.RenderEndTag();

        // body
        htmlTextWriter.RenderBeginTag(HtmlTextWriterTag.Body);

        // sharedEntityRepresentation
        htmlTextWriter.AddEntityRepresentation(TPSInstrumentSetupSchema.TPSInstrumentSetupType, KmlFields.SimpleFieldImageKey, (string)KmlFields.SimpleFieldLabel);

        // categories
        foreach (var propertyCategory in GetSharedPropertyCategories(coordinateOrder))
        {
          htmlTextWriter.AddPropertyCategory(propertyCategory);
        }

        htmlTextWriter.RenderEndTag();
      }

      return stringWriter.ToString();
    }

    /// <summary>
    /// Defines three balloon sections: station details, station coordinates and orientation, each
    /// bound to the setup schema type.
    /// </summary>
    private static IEnumerable<PropertyCategory> GetSharedPropertyCategories(CoordinateOrder coordinateOrder)
    {
      // With CoordinateOrder.Normal the coordinate section lists easting before northing; any
      // other order swaps the two, while the heights stay after them in both cases.
      return new List<PropertyCategory>
      {
        new PropertyCategory(Resources.Category_Name_Station, TPSInstrumentSetupSchema.TPSInstrumentSetupType, new List<PropertyDefinition>
        {
          new PropertyDefinition(KmlFields.SimpleFieldPositionSource, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "center")),
          new PropertyDefinition(KmlFields.SimpleFieldPointRole, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "center")),
          new PropertyDefinition(KmlFields.SimpleFieldDateTime, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
          new PropertyDefinition(KmlFields.SimpleFieldInstrumentHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
          new PropertyDefinition(KmlFields.SimpleFieldInstrumentType, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "center")),
          new PropertyDefinition(KmlFields.SimpleFieldColorLabel, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "center"))
          {
            Item = new PropertyDefinition(KmlFields.SimpleFieldColor, new StyleAttribute(HtmlTextWriterStyle.Height, "24px")),
            ItemClass = "rectangle"
          }
        }),
        new PropertyCategory(Resources.Category_Name_StationCoordinate, TPSInstrumentSetupSchema.TPSInstrumentSetupType, new List<PropertyDefinition>
        {
          coordinateOrder == CoordinateOrder.Normal ? new PropertyDefinition(KmlFields.SimpleFieldEasting, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")) : new PropertyDefinition(KmlFields.SimpleFieldNorthing, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
          coordinateOrder == CoordinateOrder.Normal ? new PropertyDefinition(KmlFields.SimpleFieldNorthing, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")) : new PropertyDefinition(KmlFields.SimpleFieldEasting, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
          new PropertyDefinition(KmlFields.SimpleFieldOrthometricHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
          new PropertyDefinition(KmlFields.SimpleFieldEllipsoidalHeight, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
          new PropertyDefinition(KmlFields.SimpleFieldGeoidSeparation, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
        }),
        new PropertyCategory(Resources.Category_Name_Orientation, TPSInstrumentSetupSchema.TPSInstrumentSetupType, new List<PropertyDefinition>
        {
          new PropertyDefinition(KmlFields.SimpleFieldMethod, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "center")),
          new PropertyDefinition(KmlFields.SimpleFieldAzimuth, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left")),
          new PropertyDefinition(KmlFields.SimpleFieldOrientationCorrection, new StyleAttribute(HtmlTextWriterStyle.TextAlign, "left"))
        })
      };
    }
  }
}
