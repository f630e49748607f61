namespace Alrinor.Sprout.Data.Ascii.Export
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Alrinor.Sprout.Dom;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Features;
    using Alrinor.Sprout.Dom.Project;
    using Alrinor.Sprout.Workspace;

    /// <summary>
    /// The point selection of <see cref="AsciiExportModel"/> read from the export template and the points it exports.
    /// The template stores the roles to export and whether free codes are exported; a point is exported once, in its
    /// own role, and the free codes are exported newest first.
    /// </summary>
    internal static class AsciiExportExtensions
    {
        private static readonly List<PointRole> AllRoles = Enum.GetValues(typeof(PointRole)).Cast<PointRole>().ToList();

        extension(IAsciiExportTemplate template)
        {
            public List<PointRole> PointRoleList => template.PointRoles ?? new List<PointRole>();

            public ProjectMode ModeType => ProjectMode.Point;

            public List<PointRole> CompletionRoleTypes => AllRoles;

            public OutOfSightState OutOfSight => OutOfSightState.Show;

            public bool OmitIncompletePoints => true;

            public FreeCodeOperator FreeCodeOperator => FreeCodeOperator.None;

            public int FreecodeLimit => template.ExportFreeCodes ? int.MaxValue : 0;
        }

        extension(ITechnicalPoint technicalPoint)
        {
            public string Name => technicalPoint.PointId();

            /// <summary>The point in each of its roles; a point holds only its own.</summary>
            public Lazy<IList<ITechnicalPoint>> Points => new Lazy<IList<ITechnicalPoint>>(() => new List<ITechnicalPoint> { technicalPoint });

            public ITechnicalPoint Point3 => technicalPoint;
        }

        public static IEnumerable<ITechnicalPoint> CreateAugmentedPoints(this ITechnicalPoint technicalPoint, bool isPreview)
        {
            return technicalPoint.Points.Value;
        }

        public static ITechnicalPoint PartOf(this ITechnicalPoint technicalPoint, ICollection<PointRole> roles)
        {
            return roles.Contains(technicalPoint.PointRole) ? technicalPoint : null;
        }

        public static ITechnicalPoint Clone(this ITechnicalPoint technicalPoint)
        {
            return technicalPoint;
        }

        public static bool IsMainRole(this PointRole role)
        {
            return role.Category() != PointRoleCategory.Others;
        }

        public static bool IsPartOf(this PointRole role, ICollection<PointRole> roles)
        {
            return roles.Contains(role);
        }

        public static EntityRepresentation RepresentationOrEmpty(this FreeCode freeCode)
        {
            return freeCode.Representation() ?? EntityRepresentation.Undefined;
        }
    }
}
