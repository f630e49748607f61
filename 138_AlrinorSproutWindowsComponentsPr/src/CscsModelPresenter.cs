/*
 * Shows an ICscsModel in a property grid. It builds the grid's property definitions and shows
 * either the grid group or the geodetic group depending on the model kind. When a new model is
 * being created, it turns the pending edits into an import operation. GetPropertyDefinitions has
 * to run first: it caches the view model, the extended model and both property groups, and it
 * subscribes to model-kind changes that the later handlers depend on. Two routed commands are
 * bound: one loads a field file from disk into the extended model, the other sends a writable
 * clone of the model to the global catalog through an application command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Caching;
using System.Windows;
using System.Windows.Input;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Extended.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems;
using Alrinor.Sprout.Operations;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Workspace.Project;
using Alrinor.Sprout.Workspace.Session;
using Telerik.Windows.Controls.Data.PropertyGrid;
using Resources = Alrinor.Sprout.Windows.Components.PropertyViewer.Properties.Resources;

namespace Alrinor.Sprout.Windows.Components.PropertyViewer
{
    using GlobalResources = Alrinor.Sprout.Windows.Components.Properties.Resources;
    using Application = System.Windows.Application;

    internal sealed class CscsModelPresenter : EntityPresenter<ICscsModel>
    {
        /// <summary>
        /// Resolved on the first read of Value. With the default Lazy mode, an exception thrown by
        /// the factory is cached, so if no session is active at that first read, every later read
        /// rethrows the same exception.
        /// </summary>
        private readonly Lazy<GlobalPerspective> coordinateSystemPerspective;

        /// <summary>
        /// Set by GetPropertyDefinitions, which leaves it null when the view model is another type,
        /// or by ApplyModifications as a fallback. The command handlers read it.
        /// </summary>
        private CscsModelViewModel cscsModelViewModel;

        /// <summary>
        /// Created against the document's perspective. Update writes the picked field file's
        /// information into this object.
        /// </summary>
        private ExtendedCscsModel extendedCscsModel;

        /// <summary>
        /// Kept so that UpdateCscsDimensionDisplay can toggle this whole group at once.
        /// </summary>
        private List<PropertyDefinition> geodeticProperties;

        private List<PropertyDefinition> gridProperties;

        public CscsModelPresenter(PropertyGridViewModel propertyViewModel) :
            base(propertyViewModel)
        {
            this.coordinateSystemPerspective = new Lazy<GlobalPerspective>(
                () =>
                {
                    var session = SessionManager.Instance.ActiveSession;
                    if (session == null)
                    {
                        throw new ActiveSessionRequiredException();
                    }

                    // The direct cast throws InvalidCastException if the session's "global" entry
                    // is not a GlobalPerspective.
                    return (GlobalPerspective)session["global"];
                });
        }

        /// <summary>
        /// Creation is allowed when there is no query cache to check against. When a cache exists,
        /// it is allowed only if no cached model matches the current view model, so a match blocks
        /// a duplicate.
        /// </summary>
        public override bool CanCreate
        {
            get
            {
                if (this.DocumentContext.QueryCache == null)
                {
                    return true;
                }

                CscsModel validCscsModel;
                if (CscsModelManager.Instance.TryGetCscsModel(this.DocumentContext.QueryCache.CscsModels, this.cscsModelViewModel, out validCscsModel))
                {
                    return false;
                }

                return true;
            }
        }

        public override ICollection<Operation> ApplyModifications()
        {
            if (this.cscsModelViewModel == null)
            {
                // A direct cast rather than as, so a view model of another type throws here
                // instead of yielding null.
                this.cscsModelViewModel = (CscsModelViewModel)this.ViewModel;
            }

            var operations = new List<Operation>();

            CscsModel validCscsModel;
            // The && chain short-circuits, so the duplicate lookup only runs once QueryCache is
            // known to be non-null. If any condition fails, an empty list is returned, so at most
            // one operation is produced.
            if (this.cscsModelViewModel.HasFullFileName() &&
                this.IsCreateObjectMode &&
                this.DocumentContext.QueryCache != null &&
                !CscsModelManager.Instance.TryGetCscsModel(this.DocumentContext.QueryCache.CscsModels, this.cscsModelViewModel, out validCscsModel))
            {
                // Runs before BoxedObject is read, so the import operation is built from the
                // committed state.
                this.cscsModelViewModel.Commit();
                operations.Add(new ImportCscsModelOperation((ICscsModel)this.cscsModelViewModel.BoxedObject));
            }

            return operations;
        }

        /// <summary>
        /// An iterator method, so new CommandBinding instances are created each time the result is
        /// enumerated.
        /// </summary>
        public override IEnumerable<CommandBinding> GetCommandBindings()
        {
            yield return new CommandBinding(
                Controls.Commands.ImportCscsFieldFile,
                this.ImportCscsFieldFile,
                this.CanImportCscsFieldFile);
            yield return new CommandBinding(
                Controls.Commands.SendCoordinateSystemToGlobalCatalog,
                this.SendCscsToGlobalCatalog,
                this.CanSendCscsToGlobalCatalog);
        }

        /// <summary>
        /// Returns null, not an empty list, when the view model is not a CscsModelViewModel or the
        /// extended model cannot be created.
        /// </summary>
        public override List<PropertyDefinition> GetPropertyDefinitions()
        {
            this.cscsModelViewModel = this.ViewModel as CscsModelViewModel;
            if (this.cscsModelViewModel == null)
            {
                return null;
            }

            this.extendedCscsModel = this.cscsModelViewModel.CreateExtended<ExtendedCscsModel>(this.DocumentContext.Perspective);

            if (this.extendedCscsModel == null)
            {
                return null;
            }
            var propertyDefinitions = new List<PropertyDefinition>();

            // In a project perspective while editing an existing model, the Name is shown. In
            // create mode or any other perspective, the file name field is shown instead.
            if (this.DocumentContext?.Perspective is ProjectPerspective && !this.IsCreateObjectMode)
            {
                propertyDefinitions.Add(
                    this.GetPropertyDefinition(nameof(this.cscsModelViewModel.Name)));
            }
            else
            {
                propertyDefinitions.Add(
                    this.GetPropertyDefinition("FullFileName"));
            }

            propertyDefinitions.AddRange(
                this.GetPropertyDefinitions(nameof(CscsModelViewModel.ModelKind)));

            this.gridProperties = this.GetPropertyDefinitions(
                "GridModelKind");

            propertyDefinitions.AddRange(this.gridProperties);

            this.geodeticProperties = this.GetPropertyDefinitions(
                "GeodeticModelKind");

            propertyDefinitions.AddRange(this.geodeticProperties);

            // Keeps the visibility of the two groups in step with later kind changes made in the
            // grid.
            this.cscsModelViewModel.ModelKindViewModel.PropertyChanged += this.OnModelKindPropertyChanged;

            // The handler only fires on changes, so the starting visibility has to be applied
            // here.
            this.UpdateCscsDimensionDisplay(this.cscsModelViewModel.ModelKind);

            // For an existing model, validation results on the file name field of the extended
            // model are cleared.
            if (!this.IsCreateObjectMode)
            {
                this.cscsModelViewModel.BoxingContext.ValidationContext.ClearValidationsOnTarget(
                    this.extendedCscsModel,
                    "FullFileName");
            }

            return propertyDefinitions;
        }

        private void CanImportCscsFieldFile(
            object sender,
            CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            // Stops the CanExecute query from routing past this binding. The command is enabled
            // only in create mode after the definitions have been built.
            canExecuteRoutedEventArgs.ContinueRouting = false;
            canExecuteRoutedEventArgs.CanExecute = this.cscsModelViewModel != null && this.IsCreateObjectMode;
        }

        /// <summary>
        /// Builds the same parameter as SendCscsToGlobalCatalog, a fresh clone included, every time
        /// enablement is queried. The decision itself is left to the application command. Reading
        /// the lazy perspective here resolves it, so querying with no active session throws.
        /// </summary>
        private void CanSendCscsToGlobalCatalog(object sender, CanExecuteRoutedEventArgs canExecuteRoutedEventArgs)
        {
            var parameter = new CopyCoordinateComponentsParameter<CscsModel>(
                this.DocumentContext.Perspective,
                this.coordinateSystemPerspective.Value,
                new List<CscsModel>
                {
                    ((CscsModel)this.cscsModelViewModel.BoxedObject).CreateWritableClone()
                });

            canExecuteRoutedEventArgs.ContinueRouting = false;
            var applicationCommand = ApplicationCommand.Create(Controls.Commands.SendCoordinateSystemToGlobalCatalog.Name, true);

            canExecuteRoutedEventArgs.CanExecute = applicationCommand.CanExecute(parameter);
        }

        private void ImportCscsFieldFile(
            object sender,
            ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            // Each guard exits silently, so invoking the command outside create mode, or before
            // definitions exist, does nothing.
            if (this.DocumentContext.Perspective == null)
            {
                return;
            }

            if (!this.IsCreateObjectMode)
            {
                return;
            }

            if (this.cscsModelViewModel == null)
            {
                return;
            }

            var filePicker = new OpenFileLocationPicker();
            filePicker.FileSystemTreeCustomizer = new FileSystemTreeCustomizer(Resources.Controls_FileBrowserControl_CscsFieldFiles);
            filePicker.ExtensionFilters.Add(
                new ExtensionFilter(
                    Resources.CscsFieldFile_FilterName,
                    new[] { $"*{GlobalResources.CscsFieldFile_FileExtension}" }));

            var userFileSystemCache = UserFileSystemCache.Default;
            // The location remembered from an earlier pick is preselected only if that file still
            // exists.
            var previouslySelectedCscsFieldFileLocation = userFileSystemCache.Get(Resources.Key_CscsFieldFile_FileLocation) as string;

            if (previouslySelectedCscsFieldFileLocation != null &&
                System.IO.File.Exists(previouslySelectedCscsFieldFileLocation))
            {
                filePicker.SelectedFile = previouslySelectedCscsFieldFileLocation;
            }

            FeedbackProvider.AttachFeedback(filePicker);

            // ShowDialog returns bool?; both null and false count as a cancel.
            var result = filePicker.ShowDialog(Application.Current.MainWindow) == true;
            if (!result)
            {
                return;
            }

            // The file can vanish between selection and use, so existence is checked again before
            // anything is cached or read.
            if (!System.IO.File.Exists(filePicker.SelectedFile))
            {
                return;
            }

            // Stored with infinite absolute expiration, so the next import starts from this file.
            userFileSystemCache.Set(
                Resources.Key_CscsFieldFile_FileLocation, filePicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);

            // The busy ticket is disposed when the using block ends, so the busy state covers
            // exactly the file read and refresh.
            using (BusyManager.Instance.GetTicket(this.GetType(), Resources.Txt_ReadingCscs))
            {
                this.Update(filePicker.SelectedFile);
            }
        }

        private void OnModelKindPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.cscsModelViewModel != null)
            {
                this.UpdateCscsDimensionDisplay(this.cscsModelViewModel.ModelKind);
            }
        }

        /// <summary>
        /// Builds the parameter the same way as CanSendCscsToGlobalCatalog, so enablement and
        /// execution are decided on matching inputs.
        /// </summary>
        private void SendCscsToGlobalCatalog(object sender, ExecutedRoutedEventArgs executedRoutedEventArgs)
        {
            var parameter = new CopyCoordinateComponentsParameter<CscsModel>(
                this.DocumentContext.Perspective,
                this.coordinateSystemPerspective.Value,
                new List<CscsModel>
                {
                    ((CscsModel)this.cscsModelViewModel.BoxedObject).CreateWritableClone()
                });

            var applicationCommand = ApplicationCommand.Create(Controls.Commands.SendCoordinateSystemToGlobalCatalog.Name, true);

            applicationCommand.Execute(parameter);
        }

        /// <summary>
        /// Used as a reset before one group is made visible again.
        /// </summary>
        private void SetAllCscsDimensionPropertiesVisibility(bool visibility)
        {
            this.PropertyViewModel.SetPropertyVisibility(this.gridProperties, visibility);
            this.PropertyViewModel.SetPropertyVisibility(this.geodeticProperties, visibility);
        }

        private void Update(string fileName)
        {
            // Copies the field to a local and returns quietly when GetPropertyDefinitions never
            // built an extended model.
            var extendedCscsModelLocal = this.extendedCscsModel;
            if (extendedCscsModelLocal == null)
            {
                return;
            }

            extendedCscsModelLocal.UpdateCscsFieldFileInfo(fileName);
            // Refreshes after the extended model changes, so the grid shows the newly read field
            // file information.
            this.cscsModelViewModel.Refresh();
        }

        /// <summary>
        /// Hides both groups, then shows one. For example, Cartesian3D shows the grid group and
        /// leaves the geodetic group hidden, while Map shows only the geodetic group. Any other
        /// kind throws, and the exception surfaces from GetPropertyDefinitions or from the
        /// PropertyChanged handler.
        /// </summary>
        private void UpdateCscsDimensionDisplay(CscsModelKind modelKind)
        {
            this.SetAllCscsDimensionPropertiesVisibility(false);

            switch (modelKind)
            {
                case CscsModelKind.Cartesian2D:
                case CscsModelKind.Cartesian3D:
                    {
                        this.PropertyViewModel.SetPropertyVisibility(this.gridProperties, visible: true);
                        break;
                    }

                case CscsModelKind.Geodetic:
                case CscsModelKind.Geographic:
                case CscsModelKind.Map:
                    {
                        this.PropertyViewModel.SetPropertyVisibility(this.geodeticProperties, visible: true);
                        break;
                    }

                default:
                    {
                        throw new ArgumentOutOfRangeException(nameof(modelKind));
                    }
            }
        }
    }
}
