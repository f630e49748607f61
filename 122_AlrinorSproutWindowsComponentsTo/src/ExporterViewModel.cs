using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

using Caliburn.Micro;
// (namespace in no part) using Alrinor.Sprout.Windows.Components.Tools.Reporting;
// (unused here; its part is not built yet) using Alrinor.Sprout.Windows.Controls.GraphicalView;

namespace Alrinor.Sprout.Windows.Components.Tools
{
    /// <summary>
    /// Model for a view of a single exporter  
    /// </summary>
    public class ExporterViewModel : PropertyChangedBase
    {
        #region Fields
        /// <summary>
        /// The action to call for exporting
        /// </summary>
        private readonly Action exportAction;

        /// <summary>
        /// The icon to display the report in the UI.
        /// </summary>
        private Image icon;

        /// <summary>
        /// Name of the exporter to display.
        /// </summary>
        private readonly string exporterDisplayName;

        /// <summary>
        /// Name of exporter as defined by DOM.
        /// </summary>
        private readonly string exporterName;

        /// <summary>
        /// A bool determines whether this export view model is a separator
        /// </summary>
        private readonly bool isSeparator;
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ExporterViewModel"/> class.
        /// </summary>
        /// <param name="importerName">
        /// Name of the importer
        /// </param>
        /// <param name="exporterDisplayName">
        /// Name of the exporter to display.
        /// </param>
        /// <param name="exportAction">
        /// Action to be called whenever to perform the export
        /// </param>
        public ExporterViewModel(string importerName, string exporterDisplayName, Action exportAction)
        {
            // None of the arguments are checked, so null names or a null action are stored as they
            // are.
            this.exporterDisplayName = exporterDisplayName;
            // The constructor parameter named importerName is stored as the exporter name, and
            // ImageKey matches against this value.
            this.exporterName = importerName;
            this.exportAction = exportAction;
            // This constructor always produces a non-separator, and the flag is read-only, so
            // Export always runs the action for instances built through it.
            this.isSeparator = false;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the name of the exporter to display.
        /// </summary>
        /// <value>
        /// The name of the exporter to display.
        /// </value>
        public string ExporterDisplayName
        {
            get
            {
                return this.exporterDisplayName;
            }
        }

        /// <summary>
        /// Gets the name of importer as defined by DOM.
        /// </summary>
        /// <value>
        /// The name of importer as defined by DOM.
        /// </value>
        public string ExporterName
        {
            get
            {
                return this.exporterName;
            }
        }

        /// <summary>
        /// Gets the icon.
        /// </summary>
        /// <value>
        /// The icon.
        /// </value>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods correctly.", Justification = "There is one there, it just doesn't get noticed because of the cast to Application. Unless we want to 'Check for null before calling a method on an object parameter' that is fine.")]
        public Image Icon
        {
            get
            {
                // The icon is created once, on first access, and then cached. If no key matches,
                // this returns null and it tries again on the next access.
                if (this.icon == null && ImageKey != null)
                {
                    this.icon = new Image();
                    // The key must exist in the application resources as an ImageSource; a
                    // resource of another type makes the cast throw. Application.Current must not
                    // be null.
                    this.icon.Source = (ImageSource)Application.Current.Resources[ImageKey];
                    // Stretch.None shows the image at its native size.
                    this.icon.Stretch = Stretch.None;
                }

                return this.icon;
            }
        }

        /// <summary>
        /// Gets the image key.
        /// </summary>
        /// <value>
        /// The image key.
        /// </value>
        public string ImageKey
        {
            get
            {
                string exporterName = this.ExporterName;
                // Only these three exporter names have an icon; any other name gives no key and
                // therefore no icon.
                if (exporterName == "CsvReportExporter")
                {
                    return "CsvReportIcon";
                }

#if OTHER_DOMAIN_VERSION
                if (exporterName == ExportFlowEnvironment.GeoRepRegularExporter)
                {
                    return "ExportGeoRepReportIcon";
                }
#endif

                if (exporterName == "CustomRtgReportExporter")
                {
                    return "ExportCustomRtgReportIcon";
                }

                return null;
            }
        }

        /// <summary>
        /// A boolean specifying if the exporter is a separator.
        /// </summary>
        public bool IsSeparator
        {
            get { return isSeparator; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Exports this instance.
        /// </summary>
        public void Export()
        {
            if (!isSeparator)
            {
                // The action is dispatched asynchronously on the UI thread, so Export returns
                // before the export finishes and exceptions from the action do not reach the
                // caller. A null action is passed on unchecked.
                Execute.OnUIThreadAsync(exportAction);
            }
        }
        #endregion
    }
}
