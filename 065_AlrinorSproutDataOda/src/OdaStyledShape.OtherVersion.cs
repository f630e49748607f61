using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scenes;
using Alrinor.Sprout.Dom.Scenes.Geometries;
using Alrinor.Sprout.Dom.Utility;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Geometry.Extensions;
using Alrinor.Sprout.IO;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Persistence;
using Alrinor.Sprout.Persistence.Database;


namespace Alrinor.Sprout.Data.Oda
{
  /// <summary>
  /// Represents geometries and styles of each line from a ODA file on runtime.
  /// </summary>
  internal sealed class OdaStyledShape : StyledShape
  {
    #region Properties

    /// <summary>
    /// Gets the style picker; none is assigned.
    /// </summary>
    public FeatureStylePicker StylePicker { get { return null; } }

    #endregion //Properties
  }
}
