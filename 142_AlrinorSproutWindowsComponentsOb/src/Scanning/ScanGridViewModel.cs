/*
 * Builds one grid row that shows a single scan's properties in the object inspector. SetScan runs
 * from the constructor and again whenever the domain object is replaced. It first resets every
 * value, then copies the scan's parameters, description, times, station, point count and panorama
 * image name into fields. It also sets up lazy values for the data that takes longer to build. The
 * lazy resolution and date both read one shared lazy ExtendedScan, and OnReplaceDomainObject
 * finishes with Refresh so bound views read every property again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Extended.Features;
using Alrinor.Sprout.Dom.Imaging;
using Alrinor.Sprout.Dom.Imaging.Applications;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Pcl.Shapes;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.ObjectInspector.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Scanning
{
    internal sealed class ScanGridViewModel : DomainItemViewModel
    {
        /// <summary>
        /// Null until SetScan runs with a non-null scan, which is why the DateTime getter checks it
        /// before reading Value.
        /// </summary>
        private FastLazy<System.DateTime> dateTime;
        /// <summary>
        /// Wraps the scan together with the document perspective. It is null after Reset, so Source
        /// checks it before use.
        /// </summary>
        private FastLazy<ExtendedScan> extendedScan;
        /// <summary>
        /// Assigned only by SetScan when a scan is present; Reset sets it back to null.
        /// </summary>
        private FastLazy<string> resolution;

        #region Fields

        /// <summary>
        /// The scan currently shown. It may be null, and then only the Reset defaults remain.
        /// </summary>
        private Alrinor.Sprout.Dom.Features.Scan scan;
        /// <summary>
        /// Set to FastLazy.Empty whenever the scan has no parameters, and likewise for scanMode.
        /// </summary>
        private FastLazy<string> scanMethod;
        private FastLazy<string> scanMode;

        private string description;
        private System.DateTime endDateTime;
        private double filterDistanceRangeMax;
        private double filterDistanceRangeMin;
        private double horizontalResolution;
        private string panorama;
        private long pointCount;
        private System.DateTime startDateTime;
        private string station;
        private double verticalResolution;

        #endregion Fields

        #region Construction

        /// <summary>
        /// Throws when context is null. A null scan is accepted and leaves the row in its reset
        /// state.
        /// </summary>
        public ScanGridViewModel(DomainItemViewModelContext context, Alrinor.Sprout.Dom.Features.Scan scan)
            : base(context, scan)
        {
            if (context == null)
            {
                throw new System.ArgumentNullException(nameof(context));
            }
            this.SetScan(scan);
        }

        #endregion Construction

        #region Properties

        /// <summary>
        /// Returns MinValue until a scan has been set. Otherwise the lazy value below picks the
        /// processing time or the data source time.
        /// </summary>
        public override System.DateTime DateTime
        {
            get
            {
                FastLazy<System.DateTime> fastLazy = this.dateTime;
                if (fastLazy != null)
                {
                    return fastLazy.Value;
                }
                return System.DateTime.MinValue;
            }
        }

        public string Description
        {
            get => this.description;
            private set { this.description = value; }
        }

        public System.DateTime EndDateTime
        {
            get => this.endDateTime;
            private set { this.endDateTime = value; }
        }

        public double FilterDistanceRangeMax
        {
            get => this.filterDistanceRangeMax;
            private set { this.filterDistanceRangeMax = value; }
        }

        public double FilterDistanceRangeMin
        {
            get => this.filterDistanceRangeMin;
            private set { this.filterDistanceRangeMin = value; }
        }

        public double HorizontalResolution
        {
            get => this.horizontalResolution;
            private set { this.horizontalResolution = value; }
        }

        public string Panorama
        {
            get => this.panorama;
            private set { this.panorama = value; }
        }

        public long PointCount
        {
            get => this.pointCount;
            private set { this.pointCount = value; }
        }

        public string Resolution => this.resolution.Value;

        public string ScanMethod => this.scanMethod.Value;

        public string ScanMode => this.scanMode.Value;

        /// <summary>
        /// Falls back to an empty string in two cases: no extended scan exists, or its Source is
        /// null.
        /// </summary>
        public string Source
        {
            get
            {
                string source;
                if (this.extendedScan != null)
                {
                    source = this.extendedScan.Value.Source;
                }
                else
                {
                    source = null;
                }
                if (source == null)
                {
                    return string.Empty;
                }
                return source;
            }
        }

        public System.DateTime StartDateTime
        {
            get => this.startDateTime;
            private set { this.startDateTime = value; }
        }

        public string Station
        {
            get => this.station;
            private set { this.station = value; }
        }

        public double VerticalResolution
        {
            get => this.verticalResolution;
            private set { this.verticalResolution = value; }
        }

        #endregion Properties

        #region Public Methods

        /// <summary>
        /// Passes the scan's representation along with it. The change comes back through
        /// OnReplaceDomainObject, which rebuilds all values from modifiedScan.
        /// </summary>
        public void UpdateScan(Alrinor.Sprout.Dom.Features.Scan modifiedScan)
        {
            this.ReplaceDomainObject(modifiedScan, modifiedScan.Representation());
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// The base replacement runs first, then the state is rebuilt, and only then does Refresh
        /// raise a change notification covering every property. The cast expects a Scan; a null
        /// newObject just leaves the reset state.
        /// </summary>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            base.OnReplaceDomainObject(oldObject, newObject);
            this.SetScan((Alrinor.Sprout.Dom.Features.Scan)newObject);
            this.Refresh();
        }

        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        /// NaN marks numeric values as unknown, as distinct from a real zero, and MinValue does the
        /// same for dates. Nulling the lazies keeps a previous scan's ExtendedScan, resolution or
        /// date from being shown for the new one.
        /// </summary>
        private void Reset()
        {
            this.Description = string.Empty;
            this.StartDateTime = System.DateTime.MinValue;
            this.EndDateTime = System.DateTime.MinValue;
            this.Station = string.Empty;
            this.PointCount = (long)0;
            this.FilterDistanceRangeMin = double.NaN;
            this.FilterDistanceRangeMax = double.NaN;
            this.Panorama = string.Empty;
            this.HorizontalResolution = double.NaN;
            this.VerticalResolution = double.NaN;
            this.scanMethod = FastLazy.Empty;
            this.scanMode = FastLazy.Empty;
            this.dateTime = null;
            this.extendedScan = null;
            this.resolution = null;
        }

        private void SetScan(Alrinor.Sprout.Dom.Features.Scan newScan)
        {
            this.scan = newScan;
            // Reset runs before the null check, so passing null clears everything the earlier scan
            // had set.
            this.Reset();
            if (this.scan == null)
            {
                return;
            }
            // Rows are ordered by the scan's representation label.
            base.Sorting = this.scan.Representation().Label;
            // The as cast gives null when the shape is not a point cloud, and PointCount then
            // stays 0.
            PointCloud pointCloud = this.scan.Shape as PointCloud;
            IScanParameters parameters = this.scan.Parameters;
            if (parameters == null)
            {
                // Without parameters, method and mode show as empty, and resolutions and the
                // filter range stay NaN.
                this.scanMethod = FastLazy.Empty;
                this.scanMode = FastLazy.Empty;
            }
            else
            {
                this.scanMethod = EnumTranslationProvider.GetLazyTranslation(parameters.ScanKind);
                this.scanMode = EnumTranslationProvider.GetLazyTranslation(parameters.ScanMode);
                this.HorizontalResolution = parameters.HorizontalResolution;
                this.VerticalResolution = parameters.VerticalResolution;
                // The filter range vector holds the minimum distance in X and the maximum in Y.
                this.FilterDistanceRangeMin = parameters.FilterDistanceRange.X;
                this.FilterDistanceRangeMax = parameters.FilterDistanceRange.Y;
            }
            this.Description = this.scan.Description;
            this.StartDateTime = this.scan.StartDateTime;
            this.EndDateTime = this.scan.EndDateTime;
            // Without a setup, Station keeps the empty string from Reset.
            if (this.scan.Setup != null)
            {
                this.Station = this.scan.Setup.PointId();
            }
            if (pointCloud != null)
            {
                this.PointCount = pointCloud.PointCount;
            }
            // Uses the first image the query cache maps to this scan. With no image, Panorama
            // stays empty.
            Image image = base.Context.QueryCache.EntityToImage[this.scan].FirstOrDefault();
            this.Panorama = image != null ? image.Name : string.Empty;
            // The lambda reads this.scan only when first evaluated. SetScan replaces this lazy on
            // every scan change, so it always matches the current scan.
            this.extendedScan = new FastLazy<ExtendedScan>(() => new ExtendedScan(this.scan,
                base.Context.DocumentContext.Perspective));
            this.resolution = new FastLazy<string>(
                () =>
                {
                    var extendedScan = this.extendedScan.Value;
                    // A dash is shown when either the extended scan or its processing result is
                    // missing; otherwise the translated resolution enum is shown.
                    if (extendedScan == null || extendedScan.MvsProcessingResult == null)
                    {
                        return Resources.Grid_Dash;
                    }
                    return EnumTranslationProvider.GetTranslation(extendedScan.Resolution);
                });
            this.dateTime = new FastLazy<System.DateTime>(
                () =>
                {
                    var extendedScan = this.extendedScan.Value;
                    System.DateTime? nullable;
                    // Both branches without a processing result yield a null DateTime?, so only a
                    // present result short-circuits. For example, with a result its Created time
                    // is returned. Without one, the data source's Created time is used, and with
                    // neither the value is MinValue.
                    if (extendedScan != null)
                    {
                        if (extendedScan.MvsProcessingResult != null)
                        {
                            nullable = new System.DateTime?(extendedScan.MvsProcessingResult.Created);
                        }
                        else
                        {
                            nullable = null;
                        }
                    }
                    else
                    {
                        nullable = new System.DateTime?();
                    }
                    System.DateTime? nullable2 = nullable;
                    if (nullable2.HasValue)
                    {
                        return nullable2.GetValueOrDefault();
                    }
                    // Used only as a fallback when no processing time was found.
                    IDataSource dataSource = this.scan.DataSource;
                    if (dataSource != null)
                    {
                        return dataSource.Created;
                    }
                    return System.DateTime.MinValue;
                });
        }

        #endregion Private Methods
    }
}
