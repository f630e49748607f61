/*
 * Base view model for a reporting chart panel, holding chart settings, a metadata provider for
 * unit settings and items, and the view elements the chart is drawn into. On view load,
 * OnViewLoaded sets the ViewLoaded event, then calls InitializeLegendData and LoadChart in that
 * order, so subclasses build legend data before the chart loads. LoadChart hands the ChartLoaded
 * event and a layout refresh to a LoadChart extension. SaveChart renders the Container element to
 * a PNG file the user picks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Reporting.Charts;
using Alrinor.Sprout.Windows.Components;
using Alrinor.Sprout.Windows.Components.Base.Extensions;
using Alrinor.Sprout.Windows.Components.Meshing.Tools;
using Alrinor.Sprout.Windows.Extensions;
using Microsoft.Win32;

namespace Alrinor.Sprout.Windows.Reporting
{
    public class ChartContainerViewModel : Screen
    {
        private ChartData _chartData;
        /// <summary>
        /// Exposed through ChartLoaded and passed to the LoadChart extension; a
        /// ManualResetEventSlim stays signalled once set until it is reset.
        /// </summary>
        private readonly ManualResetEventSlim _chartLoaded;
        private ChartSettings _chartSettings;
        private readonly IMetadataProvider _metadataProvider;
        /// <summary>
        /// Signalled in OnViewLoaded and exposed as ViewLoaded, so subclasses can wait on it before
        /// touching view elements from another thread.
        /// </summary>
        private readonly ManualResetEventSlim _viewLoaded;
        private FrameworkElement _container;
        private FrameworkElement _frameworkElement;
        private IList<ChartLegendItem> _legendData;
        private string _title;

        public ChartContainerViewModel(IMetadataProvider metadataProvider, ChartSettings chartSettings)
        {
            _chartLoaded = new ManualResetEventSlim();
            _metadataProvider = metadataProvider;
            _viewLoaded = new ManualResetEventSlim();

            ChartSettings = chartSettings;
        }

        public ChartData ChartData
        {
            get { return _chartData; }
            // Like the Container and LegendData setters, this stores a new value silently with no
            // change notification; here only Title, FrameworkElement and ChartSettings notify.
            protected set
            {
                if (Equals(_chartData, value)) return;
                _chartData = value;
            }
        }

        public ManualResetEventSlim ChartLoaded
        {
            get { return _chartLoaded; }
        }

        public ChartSettings ChartSettings
        {
            get { return _chartSettings; }
            // Raises a change notification on every assignment, even when the value is unchanged.
            set
            {
                _chartSettings = value;
                NotifyOfPropertyChange(nameof(ChartSettings));
            }
        }

        public IMetadataProvider MetadataProvider
        {
            get { return _metadataProvider; }
        }

        public IUnitSettings UnitSettings
        {
            // Resolved from the provider on each read rather than cached.
            get { return _metadataProvider.ResolveUnitSettings(); }
        }

        public ManualResetEventSlim ViewLoaded
        {
            get { return _viewLoaded; }
        }

        protected FrameworkElement Container
        {
            get { return _container; }
            set
            {
                if (Equals(_container, value)) return;
                _container = value;
            }
        }

        protected virtual FrameworkElement FrameworkElement
        {
            get { return _frameworkElement; }
            set
            {
                if (Equals(_frameworkElement, value)) return;
                _frameworkElement = value;
                NotifyOfPropertyChange(nameof(FrameworkElement));
            }
        }

        protected IList<ChartLegendItem> LegendData
        {
            get { return _legendData; }
            set
            {
                if (Equals(_legendData, value)) return;
                _legendData = value;
            }
        }

        protected string Title
        {
            get { return _title; }
            set
            {
                if (Equals(_title, value)) return;
                _title = value;
                NotifyOfPropertyChange(nameof(Title));
            }
        }

        public virtual void LoadChart()
        {
            // Passes the ChartLoaded event and a callback that refreshes the layout of
            // FrameworkElement.
            this.LoadChart(_chartLoaded, () => FrameworkElement.UpdateLayout());
        }

        protected virtual void InitializeLegendData()
        {
        }

        protected override void OnViewLoaded(object view)
        {
            base.OnViewLoaded(view);

            // Set before legend setup and chart loading, so code waiting on ViewLoaded may go on
            // while those steps still run.
            _viewLoaded.Set();

            InitializeLegendData();

            LoadChart();
        }

        protected virtual void SaveChart()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // ShowDialog returns a nullable bool; comparing with true treats both a cancel (false)
            // and null as no file chosen.
            if (saveFileDialog.ShowDialog() != true)
            {
                return;
            }

            // Rounds up so the bitmap covers the whole element, e.g. an ActualWidth of 300.4 gives
            // 301 pixels; at 96 DPI one pixel equals one device-independent unit.
            var width = (int)System.Math.Ceiling(Container.ActualWidth);
            var height = (int)System.Math.Ceiling(Container.ActualHeight);
            var image = new RenderTargetBitmap(width, height, 96, 96, PixelFormats.Pbgra32);
            image.Render(Container);

            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image));

            // File.Create overwrites any existing file at the chosen path, and the content is PNG
            // whatever extension the name has.
            using (var stream = File.Create(saveFileDialog.FileName))
            {
                encoder.Save(stream);
            }
        }
    }
}
