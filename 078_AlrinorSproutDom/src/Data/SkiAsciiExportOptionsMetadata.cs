using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Model.Constraints;
using Alrinor.Sprout.Model.Measures;
using System;
using System.Collections.Generic;
namespace Alrinor.Sprout.Dom.Data
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("Alrinor.Sprout.Tools.CodeGen", "1.0-SNAPSHOT")]
    public sealed class SkiAsciiExportOptionsMetadata : MetadataObject
    {
        private static readonly Lazy<IDictionary<string, IPropertyMetadata>> properties = new Lazy<IDictionary<string, IPropertyMetadata>>(CreateProperties);
        private static readonly EqualsBuilder<ISkiAsciiExportOptions> EqualsBuilder = new EqualsBuilder<ISkiAsciiExportOptions>()
            .Include(obj => obj.Kind)
            .Include(obj => obj.SortKind)
            .Include(obj => obj.GeodeticDatum)
            .Include(obj => obj.CoordinateSystem)
            .Include(obj => obj.HeightKind)
            .Include(obj => obj.IncludeKeywords)
            .Include(obj => obj.IncludeHeader)
            .Include(obj => obj.IncludeCoordinateClass)
            .Include(obj => obj.IncludeCoordinateQuality)
            .Include(obj => obj.IncludeCovariance)
            .Include(obj => obj.IncludeErrorEllipses)
            .Include(obj => obj.IncludeScaleFactorsAndConvergenceAngle)
            .Include(obj => obj.IncludeReliability)
            .Include(obj => obj.IncludeCode)
            .Include(obj => obj.IncludeCodeAttributes)
            .Include(obj => obj.IncludePointAnnotations)
            .Include(obj => obj.IncludeFreeCode)
            .Include(obj => obj.IncludeMovingEpochs)
            .Include(obj => obj.IncludeBaselineCovariance)
            .Include(obj => obj.IncludeAntennaHeightAndOffset)
            .Include(obj => obj.IncludeEpochInfo)
            .Include(obj => obj.IncludeRelativeErrorEllipses)
            .Include(obj => obj.Ski2Compatible)
            ;
        public override IDictionary<string, IPropertyMetadata> Properties => SkiAsciiExportOptionsMetadata.properties.Value;
        public override Type DomType => typeof(SkiAsciiExportOptions);
        public override Type InterfaceType => typeof(ISkiAsciiExportOptions);
        public static bool AreEqual(ISkiAsciiExportOptions a, ISkiAsciiExportOptions b) => SkiAsciiExportOptionsMetadata.EqualsBuilder.AreInterfaceEqual(a, b);
        public override bool AreInterfaceEqual(object a, object b)
        {
            return SkiAsciiExportOptionsMetadata.AreEqual(a as ISkiAsciiExportOptions, b as ISkiAsciiExportOptions);
        }
        private static Dictionary<string, IPropertyMetadata> CreateProperties()
        {
            return new Dictionary<string, IPropertyMetadata>
            {
                { "bblM7Uld4EAAhqF9kfbF", new PropertyMetadata<ISkiAsciiExportOptions, SkiAsciiFileKind>("bblM7Uld4EAAhqF9kfbF", null, CheckedConstraints<SkiAsciiFileKind>.Empty, EnforcedConstraints<SkiAsciiFileKind>.Empty, false) },
                { "eVYLDsBO2Y_Eq9De1XMs", new PropertyMetadata<ISkiAsciiExportOptions, DataSortKind>("eVYLDsBO2Y_Eq9De1XMs", null, CheckedConstraints<DataSortKind>.Empty, EnforcedConstraints<DataSortKind>.Empty, false) },
                { "tLXAWDM9YkCErPJOdf0P", new PropertyMetadata<ISkiAsciiExportOptions, GeodeticDatumKind>("tLXAWDM9YkCErPJOdf0P", null, CheckedConstraints<GeodeticDatumKind>.Empty, EnforcedConstraints<GeodeticDatumKind>.Empty, false) },
                { "BMq9Pi_o4ka8kOlMKhcS", new PropertyMetadata<ISkiAsciiExportOptions, CoordinateSystemKind>("BMq9Pi_o4ka8kOlMKhcS", null, CheckedConstraints<CoordinateSystemKind>.Empty, EnforcedConstraints<CoordinateSystemKind>.Empty, false) },
                { "nM9Q8e39Yk_A92ojp6ta", new PropertyMetadata<ISkiAsciiExportOptions, HeightKind>("nM9Q8e39Yk_A92ojp6ta", null, CheckedConstraints<HeightKind>.Empty, EnforcedConstraints<HeightKind>.Empty, false) },
                { "t9_iwi_amk2IuRYivV6b", new PropertyMetadata<ISkiAsciiExportOptions, bool>("t9_iwi_amk2IuRYivV6b", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "bGREgd_2sU___l0yohsW", new PropertyMetadata<ISkiAsciiExportOptions, bool>("bGREgd_2sU___l0yohsW", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "NvAb9oRAZE_orq64xXrX", new PropertyMetadata<ISkiAsciiExportOptions, bool>("NvAb9oRAZE_orq64xXrX", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "sZitGhbeoUuLZAHGddZz", new PropertyMetadata<ISkiAsciiExportOptions, bool>("sZitGhbeoUuLZAHGddZz", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "dklAof6zj0GvEs4mgyel", new PropertyMetadata<ISkiAsciiExportOptions, bool>("dklAof6zj0GvEs4mgyel", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "Jsgz9OeExEay2cI8Crj5", new PropertyMetadata<ISkiAsciiExportOptions, bool>("Jsgz9OeExEay2cI8Crj5", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "NSYNTXtLU0qqyQ5rDavY", new PropertyMetadata<ISkiAsciiExportOptions, bool>("NSYNTXtLU0qqyQ5rDavY", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "wViwomlYpE27lZlvI_UA", new PropertyMetadata<ISkiAsciiExportOptions, bool>("wViwomlYpE27lZlvI_UA", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "JPFLAmiQHk2V4oTY28RU", new PropertyMetadata<ISkiAsciiExportOptions, bool>("JPFLAmiQHk2V4oTY28RU", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "BqY6QGr2nUySaAG1CCHh", new PropertyMetadata<ISkiAsciiExportOptions, bool>("BqY6QGr2nUySaAG1CCHh", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "G9yJTDeGe6RoFc4ixw8g", new PropertyMetadata<ISkiAsciiExportOptions, bool>("G9yJTDeGe6RoFc4ixw8g", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "Z_WKF_kC8k2tsSIgeFJW", new PropertyMetadata<ISkiAsciiExportOptions, bool>("Z_WKF_kC8k2tsSIgeFJW", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "FtqUjKJzUUqGSpO73wzW", new PropertyMetadata<ISkiAsciiExportOptions, bool>("FtqUjKJzUUqGSpO73wzW", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "DpmdvHsL50iEuHxlk9AS", new PropertyMetadata<ISkiAsciiExportOptions, bool>("DpmdvHsL50iEuHxlk9AS", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "px1PiO_vnEaIaiD6iZNx", new PropertyMetadata<ISkiAsciiExportOptions, bool>("px1PiO_vnEaIaiD6iZNx", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "Z9kTLHE3GUiPQOO5QxxO", new PropertyMetadata<ISkiAsciiExportOptions, bool>("Z9kTLHE3GUiPQOO5QxxO", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "eXrqE7spGkKKL0eIu9C6", new PropertyMetadata<ISkiAsciiExportOptions, bool>("eXrqE7spGkKKL0eIu9C6", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "zIFPlAlBdUuX8YJp4Je9", new PropertyMetadata<ISkiAsciiExportOptions, bool>("zIFPlAlBdUuX8YJp4Je9", null, CheckedConstraints<bool>.Empty, EnforcedConstraints<bool>.Empty, false) },
                { "BimwZfmSF0CtTbh_CEiw", new PropertyMetadata<ISkiAsciiExportOptions, List<PointRoleCategory>>("BimwZfmSF0CtTbh_CEiw", null, CheckedConstraints<List<PointRoleCategory>>.Empty, EnforcedConstraints<List<PointRoleCategory>>.Empty, false) },
            };
        }
    }
}
