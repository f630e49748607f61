/*
 * Shows a geoid model in a property grid and lets the user create it from a geoid field file.
 * GetPropertyDefinitions must run first: it stores the view model, the extended model and the grid
 * and geodetic property groups that the other handlers read. It also subscribes to coordinate
 * system changes so only the group that fits the current kind stays visible. The import command
 * loads a picked file into the extended model. In create mode, ApplyModifications then turns the
 * committed model into an import operation, and the send command copies a clone of the model into
 * the global perspective.
 */
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extended.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.PropertyViewer.Properties;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Caching;
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Application = System.Windows.Application;
#pragma warning disable CS0618

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    internal sealed class GeoidModelPresenter : EntityPresenter<IGeoidModel>
    {
        /// <summary>
        /// Key under which the last picked field file path is kept in UserFileSystemCache, so the
        /// next picker opens with it preselected.
        /// </summary>
        private const string FilePickerCacheKey = "GeoidFieldFileLocation";
        private const string BusyTicketMessage = "ImportGeoidFieldFile";

        #region Construction

        public GeoidModelPresenter(PropertyGridViewModel propertyViewModel) : base(propertyViewModel)
        {
            // The session lookup is deferred until a send command first reads Value, so
            // constructing the presenter needs no active session; the exception surfaces at that
            // first read instead.
            coordinateSystemPerspective = new Lazy<GlobalPerspective>(() =>
            {
                Session activeSession = SessionManager.Instance.ActiveSession;
                if (activeSession == null)
                    throw new ActiveSessionRequiredException();

                // The session's "global" entry is cast directly, so any other type there raises
                // InvalidCastException.
                return (GlobalPerspective)activeSession["global"];
            });
        }

        #endregion Construction

        #region Override Methods and Properties

        public override bool CanCreate
        {
            get
            {
                // True only when a full file name is set and, if a query cache exists, no matching
                // geoid model is already in it. Unlike ApplyModifications, a missing query cache
                // counts as creatable here.
                return geoidModelViewModel.HasFullFileName() &&
                    (DocumentContext.QueryCache == null ||
                    !GeoidModelManager.Instance.TryGetGeoidModel(DocumentContext.QueryCache.GeoidModels, geoidModelViewModel, out var _));
            }
        }

        public override ICollection<Operation> ApplyModifications()
        {
            // Falls back to ViewModel when GetPropertyDefinitions has not stored it yet; the cast
            // throws if ViewModel is some other type.
            if (geoidModelViewModel == null)
                geoidModelViewModel = (GeoidModelViewModel)ViewModel;

            List<Operation> operations = new List<Operation>();
            // All four conditions must hold. Otherwise the empty list is returned, so callers get
            // no operations rather than null.
            if (geoidModelViewModel.HasFullFileName() && IsCreateObjectMode && DocumentContext.QueryCache != null &&
               !GeoidModelManager.Instance.TryGetGeoidModel(DocumentContext.QueryCache.GeoidModels, geoidModelViewModel, out _))
            {
                // Committing first makes BoxedObject carry the pending edits before it is wrapped
                // in the import operation.
                geoidModelViewModel.Commit();
                operations.Add(new ImportGeoidModelOperation((IGeoidModel)geoidModelViewModel.BoxedObject));
            }

            return operations;
        }

        public override IEnumerable<CommandBinding> GetCommandBindings()
        {
            // Each command gets its executed and can-execute handlers, which read the state
            // GetPropertyDefinitions prepared.
            yield return new CommandBinding(Commands.ImportGeoidFieldFile, ImportGeoidFieldFile, CanImportGeoidFieldFile);
            yield return new CommandBinding(Commands.SendCoordinateSystemToGlobalCatalog, SendGeoidToGlobalCatalog, CanSendGeoidToGlobalCatalog);
        }

        /// <summary>
        /// Gets list of known property definitions that would be included for the object used to create this presenter
        /// </summary>
        /// <returns>List of known ModelProperties.  Null if object not supported for presentation</returns>
        public override List<Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition> GetPropertyDefinitions()
        {
            // Also sets the shared field that the command handlers and ApplyModifications rely on;
            // null here leaves them disabled or falling back.
            geoidModelViewModel = ViewModel as GeoidModelViewModel;
            if (geoidModelViewModel == null)
                return null;

            // The extended model is built against the current perspective and is what Update later
            // fills from the picked file.
            extendedGeoidModel = geoidModelViewModel.CreateExtended<ExtendedGeoidModel>(DocumentContext.Perspective);
            if (extendedGeoidModel == null)
                return null;

            // Collect the definitions
            var props = new List<Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition>();

            if (this.DocumentContext?.Perspective is ProjectPerspective && !IsCreateObjectMode) // When in SDB just show the name in the far left column of the RceGrid
                props.Add(GetPropertyDefinition(nameof(ViewModel.Name))); // Name is being treated specially here.
            else // we are in a create mode (use the Name editor)
                props.Add(GetPropertyDefinition("Code"));

            props.AddRange(GetPropertyDefinitions("PropertyViewModel")); // Base Model Properties: ID,LastModified etc.
            // Kept in fields so UpdateGeoidDimensionDisplay can toggle these definitions after the
            // list has been returned.
            gridProperties = GetPropertyDefinitions("Grid");
            props.AddRange(gridProperties);

            geodeticProperties = GetPropertyDefinitions("Geodetic");
            props.AddRange(geodeticProperties);
            // Every property change on the coordinate system view model re-runs the visibility
            // update.
            geoidModelViewModel.CoordinateSystemViewModel.PropertyChanged += OnCoordinateSystemPropertyChanged;

            // We need listen to changes in the model so we can flip the dimensions in or out
            // of visibility.
            UpdateGeoidDimensionDisplay(geoidModelViewModel.CoordinateSystem);

            // View Model assumes a valid coordinate system on entry, therefore the geoid must be
            // valid on entry
            if (!IsCreateObjectMode)
            {
                geoidModelViewModel.BoxingContext.ValidationContext.ClearValidationsOnTarget(geoidModelViewModel, Resources.GeoidFieldFile_PropertyName);
            }

            return props;
        }

        private GeoidModelViewModel geoidModelViewModel;
        private List<Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition> gridProperties;
        private List<Telerik.Windows.Controls.Data.PropertyGrid.PropertyDefinition> geodeticProperties;
        private readonly Lazy<GlobalPerspective> coordinateSystemPerspective;

        #endregion Override Methods and Properties

        #region Event Handlers
        /// <summary>
        /// The property name is ignored; any change re-reads the coordinate system kind.
        /// </summary>
        private void OnCoordinateSystemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (geoidModelViewModel == null)
                return;

            UpdateGeoidDimensionDisplay(geoidModelViewModel.CoordinateSystem);
        }

        private ExtendedGeoidModel extendedGeoidModel;

        /// <summary>
        /// Flip which dimension is visible to make geoid show type relevant dimensions
        /// </summary>
        private void UpdateGeoidDimensionDisplay(CoordinateSystemKind coordinateSystemKind)
        {
            // Both groups are hidden first so only the matching group ends up visible, e.g.
            // switching from Geodetic to Projection hides the geodetic rows and shows the grid
            // rows.
            SetAllGeoidDimensionPropertiesVisibility(false);

            // Projection and Fixed show the grid group and Geodetic shows the geodetic group.
            // Local or any other kind throws after both groups were already hidden.
            switch (coordinateSystemKind)
            {
                case CoordinateSystemKind.Projection:
                case CoordinateSystemKind.Fixed:
                    PropertyViewModel.SetPropertyVisibility(gridProperties, true);
                    break;

                case CoordinateSystemKind.Geodetic:
                    PropertyViewModel.SetPropertyVisibility(geodeticProperties, true);
                    break;

                case CoordinateSystemKind.Local:
                default:
                    throw new ArgumentOutOfRangeException("Unexpected default");
            }
        }

        /// <summary>
        /// The same flag is applied to both stored groups.
        /// </summary>
        private void SetAllGeoidDimensionPropertiesVisibility(bool visibility)
        {
            PropertyViewModel.SetPropertyVisibility(gridProperties, visibility);
            PropertyViewModel.SetPropertyVisibility(geodeticProperties, visibility);
        }

        #region Command Handlers

        private void CanImportGeoidFieldFile(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            // Stops the can-execute query here so no outer handler decides it.
            canExecuteRoutedEventArgs.ContinueRouting = false;
            // Import is offered only after GetPropertyDefinitions built both models and only while
            // creating a new object.
            canExecuteRoutedEventArgs.CanExecute = geoidModelViewModel != null && extendedGeoidModel != null && IsCreateObjectMode;
        }

        private void CanSendGeoidToGlobalCatalog(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            canExecuteRoutedEventArgs.ContinueRouting = false;
            // The parameter carries a writable clone of the model, with the document's perspective
            // as source and the global perspective as target; reading
            // coordinateSystemPerspective.Value can throw when no session is active.
            var copyParameters = new CopyCoordinateComponentsParameter<GeoidModel>(
                DocumentContext.Perspective,
                coordinateSystemPerspective.Value,
                new List<GeoidModel> { ((GeoidModel)geoidModelViewModel.BoxedObject).CreateWritableClone() });
            // The decision is delegated to the application-level command of the same name.
            var validateCommand = Alrinor.Sprout.Windows.ApplicationCommand.Create(Alrinor.Sprout.Windows.Controls.Commands.SendCoordinateSystemToGlobalCatalog.Name, true);
            canExecuteRoutedEventArgs.CanExecute = validateCommand.CanExecute(copyParameters);
        }

        private void SendGeoidToGlobalCatalog(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            // Built the same way as in CanSendGeoidToGlobalCatalog, so execution receives the
            // parameter shape that was validated.
            var copyParameters = new CopyCoordinateComponentsParameter<GeoidModel>(
                DocumentContext.Perspective,
                coordinateSystemPerspective.Value,
                new List<GeoidModel> { ((GeoidModel)geoidModelViewModel.BoxedObject).CreateWritableClone() });
            var sendCommand = Alrinor.Sprout.Windows.ApplicationCommand.Create(Alrinor.Sprout.Windows.Controls.Commands.SendCoordinateSystemToGlobalCatalog.Name, true);
            sendCommand.Execute(copyParameters);
        }

        private void ImportGeoidFieldFile(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            // These guards repeat the can-execute conditions in case the command is invoked
            // directly.
            if (DocumentContext.Perspective == null)
                return;

            if (!IsCreateObjectMode)
                return;

            if (geoidModelViewModel == null)
                return;

            var filePicker = new OpenFileLocationPicker
            {
                FileSystemTreeCustomizer = new FileSystemTreeCustomizer(Resources.OpenFileNavigator_RootPlaceName)
            };
            filePicker.ExtensionFilters.Add(new ExtensionFilter(Resources.GeoidFieldFile_FilterName, new[] { "*" + Resources.GeoidFieldFile_FileExtension }));
            FeedbackProvider.AttachFeedback(filePicker);

            // The cached value is used only if it is a string naming a file that still exists.
            var flr = UserFileSystemCache.Default.Get(FilePickerCacheKey);
            var foldername = flr as string;
            if (foldername != null && File.Exists(foldername))
                filePicker.SelectedFile = foldername;

            // ShowDialog returns a nullable bool; only an explicit true continues, so cancel and
            // null both return.
            if (filePicker.ShowDialog(Application.Current.MainWindow) != true)
                return;

            if (!File.Exists(filePicker.SelectedFile))
                return;

            // Stored with infinite expiration so the next import preselects this file.
            UserFileSystemCache.Default.Set(FilePickerCacheKey, filePicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);

            // The busy ticket is released when the using block ends, even if Update throws.
            using (BusyManager.Instance.GetTicket(GetType(), BusyTicketMessage))
            {
                Update(filePicker.SelectedFile);
            }
        }

        private void Update(string fileName)
        {
            // Update re-checks its input so it can be called on its own with any path.
            if (string.IsNullOrEmpty(fileName))
                return;

            if (!File.Exists(fileName))
                return;

            // The file info goes into the extended model first; refreshing the view model
            // afterwards makes the grid show the new values.
            extendedGeoidModel.UpdateGeoidFieldFileInfo(fileName);
            geoidModelViewModel.Refresh();
        }

        #endregion
        #endregion Event Handlers
    }
}
