/*
 * Hosts the coordinate system manager's docking panes. The constructor creates four screens that
 * share one context object and adds them to an all-active conductor. The host saves and restores
 * the docking layout under its own class name as the key: it loads the layout on activation and
 * saves it on deactivation. The four properties return the same screen instances that are held in
 * Items.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Interactivity;

namespace Alrinor.Sprout.Windows.Components.Tools.CoordinateSystemManager.ViewModels
{
    /// <summary>
    /// CoordinateSystemManager Docking View Model
    /// </summary>
    public sealed class CoordinateSystemManagerDockingViewModel : Conductor<Screen>.Collection.AllActive
    {
        #region Fields

        private readonly Screen _createCscsFieldFile;

        private readonly Screen _createGeoidFieldFile;

        private readonly Screen _csysMgrObjectInspector;

        private readonly Screen _csysMgrPropertyGrid;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CoordinateSystemManagerDockingViewModel"/> class.
        /// </summary>
        internal CoordinateSystemManagerDockingViewModel(CoordinateSystemManagerContext coordinateSystemManagerContext)
            : base()
        {
            // All four screens get the same context instance, so state that one sets, such as the
            // selected tab index, is seen by the others.
            _csysMgrObjectInspector = new CoordinateSystemManagerObjectInspectorViewModel(coordinateSystemManagerContext);
            _csysMgrPropertyGrid    = new CoordinateSystemManagerPropertyGridViewModel(coordinateSystemManagerContext);
            _createGeoidFieldFile   = new CreateGeoidFieldFileViewModel(coordinateSystemManagerContext);
            _createCscsFieldFile    = new CreateCscsFieldFileViewModel(coordinateSystemManagerContext);

            // Because the conductor is AllActive, each screen added here is activated and
            // deactivated along with this view model.
            this.Items.Add(_csysMgrObjectInspector);
            this.Items.Add(_csysMgrPropertyGrid);
            this.Items.Add(_createGeoidFieldFile);
            this.Items.Add(_createCscsFieldFile);

            this.DisplayImageKey = "CoordinateSystemsManager_16x16";
        }

        #endregion Constructors

        #region Properties

        public Screen CreateCscsFieldFile
        {
            get { return _createCscsFieldFile; }
        }

        public Screen CreateGeoidFieldFile
        {
            get { return _createGeoidFieldFile; }
        }

        public Screen CsysMgrObjectInspector
        {
            get { return _csysMgrObjectInspector; }
        }

        public Screen CsysMgrPropertyGrid
        {
            get { return _csysMgrPropertyGrid; }
        }

        #endregion Properties

        #region Methods

        protected override void OnActivate()
        {
            base.OnActivate();

            // Loading comes after base.OnActivate, so the child screens are already active when
            // the layout is applied.
            Assembly.WindowPersistence.LoadDockingLayout(nameof(CoordinateSystemManagerDockingViewModel));
        }

        protected override void OnDeactivate(bool close)
        {
            // The layout is saved before base.OnDeactivate deactivates the child screens, and
            // closes them when close is true.
            Assembly.WindowPersistence.SaveDockingLayout(nameof(CoordinateSystemManagerDockingViewModel));
            base.OnDeactivate(close);
        }

        #endregion Methods
    }
}
