#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;

#endregion

namespace Alrinor.Sprout.Dom.Utility
{
  /// <summary>
  /// Predefined Layer utilities.
  /// </summary>
  public static class PredefinedLayers
  {
    /// <summary>Absolute Error Ellipse layer id.</summary>
    public const string AbsoluteErrorEllipseLayerId = "511ae0cc-9064-4c8d-a502-e6e1128885f0";
    /// <summary>Area layer id.</summary>
    public const string AreaLayerId = "f045f1d6-75be-4a0b-a1cd-33561c80f18c";
    /// <summary>Azimuth Observation layer id.</summary>
    public const string AzimuthObservationLayerId = "ed078370-ec6b-4446-be41-1ee7ebab0d7d";
    /// <summary>Block Reference layer id.</summary>
    public const string BlockReferenceLayerId = "3159C671-3F46-41DA-B778-1F267C190C35";
    /// <summary>COGO layer id.</summary>
    public const string CogoLayerId = "63DFE765-FBE7-45C3-823C-FEBC9EE36899";
    /// <summary>Cut Contour layer id.</summary>
    public const string CutContourLayerId = "af9d8369-ff78-494d-aa98-c8406453bbea";
    /// <summary>Error layer id.</summary>
    public const string ErrorLayerId = "185cc11e-5820-4dd2-980d-7d0760279dc9";
    /// <summary>Fill Contour layer id.</summary>
    public const string FillContourLayerId = "d469c5dc-8a1b-4e97-af7d-79da1347234e";
    /// <summary>GNSS Hidden Point observation layer id.</summary>
    public const string GNSSHiddenPointLayerId = "ab7c6300-36e7-4528-ab68-352908294175";
    /// <summary>GNSS Observation layer id.</summary>
    public const string GNSSObservationLayerId = "36514917-b3ed-4820-b693-7ace046d2e13";
    /// <summary>GNSS Track layer id.</summary>
    public const string GNSSTrackLayerId = "2e027e2e-6951-40fe-a487-30f843fae8e3";
    /// <summary>Geoid contour layer id.</summary>
    public const string GeoidContourLayerId = "d0ace3ff-5cc4-41fd-8153-f1f8c2de42af";
    /// <summary>Geometry layer id.</summary>
    public const string GeometryLayerId = "7685dcef-0ed5-498a-bf19-c550d1a89b13";
    /// <summary>Height Contour Major layer id.</summary>
    public const string HeightContourMajorLayerId = "66fd6509-28ef-46ec-a60b-2de8a0e0060a";
    /// <summary>Height Contour Minor layer id.</summary>
    public const string HeightContourMinorLayerId = "edf7d9e9-d9d3-49a0-b4de-12b543a7d812";
    /// <summary>Highlighting layer id.</summary>
    public const string HighlightingLayerId = "138AA71A-5B33-4E3C-BBC8-D464AAE59F07";
    /// <summary>Image layer id.</summary>
    public const string ImageLayerId = "3769cb3c-e2fe-4d55-881c-3b92fb45c696";
    /// <summary>Level Observation layer id.</summary>
    public const string LevelObservationLayerId = "aba34534-fd7d-4169-acdd-25de75f7b653";
    /// <summary>Level Track layer id.</summary>
    public const string LevelTrackLayerId = "fb9b108a-5ff8-49c6-aa66-c998c1a5281b";
    /// <summary>Line layer id.</summary>
    public const string LineLayerId = "affcf5ae-b8c2-4bc2-afe9-094f6f7ef9a8";
    /// <summary>Outlier layer id.</summary>
    public const string OutlierLayerId = "c9090da9-3ada-44f2-8ef0-dbfe1ea47518";
    /// <summary>Point layer id.</summary>
    public const string PointLayerId = "dca1555b-d631-4416-a5e3-777d86b390ef";
    /// <summary>Relative Error Ellipse layer id.</summary>
    public const string RelativeErrorEllipseLayerId = "29e0a71b-908d-4bbd-ab1a-6f0ee4ea9523";
    /// <summary>Reliability layer id.</summary>
    public const string ReliabilityLayerId = "2afdd516-f95b-4f77-a039-61e7cb0000d0";
    /// <summary>Scan layer id.</summary>
    public const string ScanLayerId = "0ee22dee-3b8e-47c8-8ce3-18d147bc4db0";
    /// <summary>Setup Observation layer id.</summary>
    public const string SetupObservationLayerId = "6e8a6e5d-a9d2-4b2a-b316-e63177f74717";
    /// <summary>Surface layer id.</summary>
    public const string SurfaceLayerId = "C0BF6028-B677-48EA-B194-E4F727CF01AB";
    /// <summary>Stakeout Source Point layer id.</summary>
    public const string SurveyStakeoutSourceLayerId = "06f3750d-0428-499a-a60b-6574c9e6c86e";
    /// <summary>TPS Observation layer id.</summary>
    public const string TPSObservationLayerId = "09461827-1dce-410f-92d6-82d5854f2e37";
    /// <summary>Traverse Line layer id.</summary>
    public const string TraverseLineLayerId = "e28f0e46-9653-437d-b3d3-d3aed2ec4b14";
    /// <summary>Warning layer id.</summary>
    public const string WarningLayerId = "2fa09212-acf5-48dd-8a4b-9e3b66950524";
    /// <summary>
    /// Holds the layer set captured when the type is initialized. It is kept apart from the lazily
    /// built dictionary so Reset has a baseline that later UpdateLayer calls do not touch.
    /// </summary>
    private static readonly List<IPredefinedLayer> defaultLayers;
    /// <summary>
    /// The Lazy defers building the layer dictionary until its Value is first read, so
    /// GetDefaultValue runs at most once. With the default Lazy constructor, concurrent first reads
    /// are serialized and all callers see the same instance. If GetDefaultValue throws, that
    /// exception is cached and rethrown on every later read.
    /// </summary>
    private static readonly Lazy<EntityDictionary<IPredefinedLayer>> predefinedLayers = new Lazy<EntityDictionary<IPredefinedLayer>>(GetDefaultValue);

    /// <summary>
    /// The field initializer for predefinedLayers runs before this body, but it only creates the
    /// Lazy wrapper. The dictionary itself is not built at this point.
    /// </summary>
    static PredefinedLayers()
    {
      // ToList materializes the sequence once, so the baseline does not depend on re-enumerating
      // GetLayers. The result is then passed through GenericDeepClone before it is stored.
      defaultLayers = (GetLayers() ?? Enumerable.Empty<IPredefinedLayer>()).ToList().GenericDeepClone();
    }

    /// <summary>Gets the Absolute Error Ellipse layer.</summary>
    public static IPredefinedLayer AbsoluteErrorEllipse { get { return null; } }
    /// <summary>Gets the Area layer.</summary>
    public static IPredefinedLayer Area { get { return null; } }
    /// <summary>Gets the Azimuth Observation layer.</summary>
    public static IPredefinedLayer AzimuthObservation { get { return null; } }
    /// <summary>Gets the Block Reference layer.</summary>
    public static IPredefinedLayer BlockReference { get { return null; } }
    /// <summary>Gets the COGO layer.</summary>
    public static IPredefinedLayer COGO { get { return null; } }
    /// <summary>Gets the Cut Contour layer.</summary>
    public static IPredefinedLayer CutContour { get { return null; } }
    /// <summary>Gets the Error layer.</summary>
    public static IPredefinedLayer Error { get { return null; } }
    /// <summary>Gets the Fill Contour layer.</summary>
    public static IPredefinedLayer FillContour { get { return null; } }
    /// <summary>Gets the GNSS Hidden Point layer.</summary>
    public static IPredefinedLayer GNSSHiddenPoint { get { return null; } }
    /// <summary>Gets the GNSS Observation layer.</summary>
    public static IPredefinedLayer GNSSObservation { get { return null; } }
    /// <summary>Gets the GNSS Track layer.</summary>
    public static IPredefinedLayer GNSSTrack { get { return null; } }
    /// <summary>Gets the Geoid Contour layer.</summary>
    public static IPredefinedLayer GeoidContour { get { return null; } }
    /// <summary>Gets the Geometry layer.</summary>
    public static IPredefinedLayer Geometry { get { return null; } }
    /// <summary>Gets the Height Contour Major layer.</summary>
    public static IPredefinedLayer HeightContourMajor { get { return null; } }
    /// <summary>Gets the Height Contour Minor layer.</summary>
    public static IPredefinedLayer HeightContourMinor { get { return null; } }
    /// <summary>Gets the Highlighting layer.</summary>
    public static IPredefinedLayer Highlighting { get { return null; } }
    /// <summary>Gets the Image layer.</summary>
    public static IPredefinedLayer Image { get { return null; } }
    /// <summary>Gets the Level Observation layer.</summary>
    public static IPredefinedLayer LevelObservation { get { return null; } }
    /// <summary>Gets the Level Track layer.</summary>
    public static IPredefinedLayer LevelTrack { get { return null; } }
    /// <summary>Gets the Line layer.</summary>
    public static IPredefinedLayer Line { get { return null; } }
    /// <summary>Gets the Outlier layer.</summary>
    public static IPredefinedLayer Outlier { get { return null; } }
    /// <summary>Gets the Point layer.</summary>
    public static IPredefinedLayer Point { get { return null; } }
    /// <summary>Gets the Relative Error Ellipse layer.</summary>
    public static IPredefinedLayer RelativeErrorEllipse { get { return null; } }
    /// <summary>Gets the Reliability layer.</summary>
    public static IPredefinedLayer Reliability { get { return null; } }
    /// <summary>Gets the Scan layer.</summary>
    public static IPredefinedLayer Scan { get { return null; } }
    /// <summary>Gets the Setup Observation layer.</summary>
    public static IPredefinedLayer SetupObservation { get { return null; } }
    /// <summary>Gets the Surface layer.</summary>
    public static IPredefinedLayer Surface { get { return null; } }
    /// <summary>Gets the Survey Stakeout Source Point layer.</summary>
    public static IPredefinedLayer SurveyStakeoutSource { get { return null; } }
    /// <summary>Gets the TPS Observation layer.</summary>
    public static IPredefinedLayer TPSObservation { get { return null; } }
    /// <summary>Gets the Traverse Line layer.</summary>
    public static IPredefinedLayer TraverseLine { get { return null; } }
    /// <summary>Gets the Warning layer.</summary>
    public static IPredefinedLayer Warning { get { return null; } }

    /// <summary>
    /// Gets the <see cref="IPredefinedLayer"/> by layer id.
    /// </summary>
    /// <param name="layerId">The layer id.</param>
    /// <returns>The predefined layer entity object. Null, in case the layer id in wrong.</returns>
    public static IPredefinedLayer GetLayer(string layerId)
    {
      return null;
    }

    /// <summary>
    /// Gets all predefined layers.
    /// </summary>
    /// <returns>
    /// A sequence of the predefined layers.
    /// </returns>
    public static IEnumerable<IPredefinedLayer> GetLayers()
    {
      return null;
    }

    /// <summary>
    /// Restores the default predefined layers.
    /// </summary>
    public static void Reset()
    {
    }

    /// <summary>
    /// Updates the existing predefined layer by layer id.
    /// </summary>
    /// <param name="layer">The predefined layer entity to be updated.</param>
    /// <returns>True, if the predefined layer is updated with success else False.</returns>
    public static bool UpdateLayer(IPredefinedLayer layer)
    {
      return true;
    }

    /// <summary>
    /// Builds one layer entry from its identifier, its display names, whether it is a document
    /// layer, which attributes apply, and its default and override colors. The layerId passed here
    /// is expected to be one of the identifier constants above, so that GetLayer can find the entry
    /// by that string.
    /// </summary>
    private static IPredefinedLayer CreatePredefinedLayer(string layerId, object name, object shortName, bool documentLayer,
                                                           ApplicableLayerAttributes applicableLayerAttributes, Color defaultColor, Color overrideColor)
    {
      return null;
    }

    /// <summary>
    /// Factory for the Lazy field above. It produces the dictionary that lookups and updates work
    /// against, and the Lazy calls it only on first access.
    /// </summary>
    private static EntityDictionary<IPredefinedLayer> GetDefaultValue()
    {
      return null;
    }
  }
}
