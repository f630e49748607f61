using System;
using System.Collections.Generic;
using System.Globalization;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using NLog;

namespace Alrinor.Sprout.Data.Ascii.Models
{
  /// <summary>
  ///   The ascii exporter.
  /// </summary>
  public sealed class AsciiExportModel
  {
    /// <summary>
    /// Class-level logger shared by every instance; it is created once when the type is first
    /// initialised.
    /// </summary>
    private static readonly Logger mLog = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// The singleton instance.
    /// </summary>
    private static readonly Lazy<AsciiExportModel> lazyInstance = new Lazy<AsciiExportModel>(() => new AsciiExportModel());

    /// <summary>
    /// Some point roles should not export in ROLE but in separate columns.
    /// The value is the column and all apropriate point roles that fit in the column.
    /// </summary>
    private static readonly Dictionary<PointRole, HashSet<PointRole>> ColumnPointRoles = new Dictionary<PointRole, HashSet<PointRole>>()
    {
        { PointRole.ReferencePoint, new HashSet<PointRole> { PointRole.DirectionToLandmark, PointRole.HorizontalPlanePoint, PointRole.VerticalPlanePoint } },
        { PointRole.LevelingPoint, new HashSet<PointRole> { PointRole.LevelingIntermediateSight, PointRole.LevelingForesight, PointRole.LevelingBacksight, PointRole.CrossSectionPoint } }
    };

    /// <summary>
    /// Roles a user may assign to a point; PointRole.None is included so a point can be left
    /// without a role. The set is exposed as-is through PointRoles, so callers share this one
    /// instance.
    /// </summary>
    private static readonly HashSet<PointRole> userPointRoles = new HashSet<PointRole>
    {
        PointRole.ReferencePoint,
        PointRole.ProfilePoint,
        PointRole.CrossSectionPoint,
        PointRole.ObjectPoint,
        PointRole.BuildingRoof,
        PointRole.BuildingEdge,
        PointRole.BuildingCorner,
        PointRole.TargetPoint,
        PointRole.StationPoint,
        PointRole.TiePoint,
        PointRole.CheckPoint,
        PointRole.MeasuredImagePoint,
        PointRole.FlightRelatedPoint,
        PointRole.LevelingPoint,
        PointRole.BoresightControlPoint,
        PointRole.GlobalControlPoint,
        PointRole.Control,
        PointRole.FixPoint,
        PointRole.None
    };

    /// <summary>
    /// A non-null codelookuptable can be consumed in case a ascii file is exported
    /// where a codelookuptable was defined.
    /// </summary>
    private CodeLookupTable codeLookupTable;

    /// <summary>
    /// Instance culture, separate from the shared invariantCulture below; it is null until
    /// something sets it.
    /// </summary>
    private CultureInfo cultureInfo;

    /// <summary>
    /// The culture info used to convert values to string.
    /// </summary>
    private static readonly CultureInfo invariantCulture = new CultureInfo("en-US");

    /// <summary>
    /// Gets the singleton instance.
    /// </summary>
    /// <value>
    /// The singleton instance.
    /// </value>
    public static AsciiExportModel Instance => lazyInstance.Value;

    /// <summary>
    /// Gets a list of assigned point roles.
    /// </summary>
    /// <value>
    /// The point roles.
    /// </value>
    public static HashSet<PointRole> PointRoles => userPointRoles;
  }
}
