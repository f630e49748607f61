using System;
using System.Linq;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Data;
using Alrinor.Sprout.Windows.ViewModels;
using WGS84PositionDisplayKind = Alrinor.Sprout.Dom.Windows.CoordinateDisplayManager.WGS84PositionDisplayKind;

namespace Alrinor.Sprout.Windows.Components.Data.ViewModels
{
    /// <summary>
    /// Loading of the Ski ASCII export options: the choices CreateOptions saved last time (or the
    /// defaults) are taken back into the fields, and the selector view models are built on them.
    /// </summary>
    public sealed partial class SkiAsciiExportOptionsViewModel
    {
        private const string SettingsKey = "SkiAsciiExportOptions";

        private void LoadOptions()
        {
            var options = this.LoadSettings<SkiAsciiExportOptions>(SettingsKey) ?? new SkiAsciiExportOptions();

            this.skiAsciiFileKind = options.Kind;
            this.geodeticDatum = options.GeodeticDatum;
            this.coordinateSystem = options.CoordinateSystem;
            this.heightKind = options.HeightKind;
            this.includeKeywords = options.IncludeKeywords;
            this.includeHeader = options.IncludeHeader;
            this.includeCoordinateClass = options.IncludeCoordinateClass;
            this.includeCoordinateQuality = options.IncludeCoordinateQuality;
            this.includeCovariance = options.IncludeCovariance;
            this.includeErrorEllipses = options.IncludeErrorEllipses;
            this.includeReliability = options.IncludeReliability;
            this.includeScaleFactorsAndConvergenceAngle = options.IncludeScaleFactorsAndConvergenceAngle;
            this.includeCode = options.IncludeCode;
            this.includeCodeAttributes = options.IncludeCodeAttributes;
            this.includePointAnnotations = options.IncludePointAnnotations;
            this.includeFreeCode = options.IncludeFreeCode;
            this.includeMovingEpochs = options.IncludeMovingEpochs;
            this.includeBaselineCovariance = options.IncludeBaselineCovariance;
            this.includeAntennaHeightAndOffset = options.IncludeAntennaHeightAndOffset;
            this.includeEpochInfo = options.IncludeEpochInfo;
            this.includeRelativeErrorEllipses = options.IncludeRelativeErrorEllipses;
            this.ski2Compatible = options.Ski2Compatible;
            this.dataSortKind = options.SortKind;

            using (var update = new BindableCollectionAppender<CheckStateItem<PointRoleCategory>>(this.pointRoleCategories))
            {
                foreach (var category in ((PointRoleCategory[])Enum.GetValues(typeof(PointRoleCategory))).OrderByDescending(v => v))
                {
                    var item = new CheckStateItem<PointRoleCategory>(category);
                    item.IsChecked = options.PointRoleCategories.Contains(item.Value);
                    item.PropertyChanged += this.OnPointRoleCategoryPropertyChanged;
                    update.Add(item);
                }
            }

            this.pointRoleSelection = GetPointRoleSelection(this.pointRoleCategories);
            this.pointRoleCategories.CollectionChanged += this.OnPointRoleCategoriesCollectionChanged;

            this.skiAsciiFileKindViewModel = new EnumViewModel(typeof(SkiAsciiFileKind), this.skiAsciiFileKind);
            this.geodeticDatumViewModel = new EnumViewModel(typeof(GeodeticDatumKind), this.geodeticDatum, FilterGeodeticDatumKind);
            this.coordinateSystemViewModel = new EnumViewModel(typeof(CoordinateSystemKind), this.coordinateSystem, o => FilterCoordinateSystemKind(o, this.geodeticDatum));
            this.heightKindViewModel = new EnumViewModel(typeof(HeightKind), this.heightKind, FilterHeightKind);
            this.dataSortKindViewModel = new EnumViewModel(typeof(DataSortKind), this.dataSortKind, FilterDataSortKind, DataSortKindNameSelector);
            this.pointRoleSelectionViewModel = new EnumViewModel(typeof(PointRoleSelectionKind), this.pointRoleSelection);
            this.wgs84PositionDisplayKindViewModel = new EnumViewModel(typeof(WGS84PositionDisplayKind), this.wgs84PositionDisplayKind);
        }
    }
}
