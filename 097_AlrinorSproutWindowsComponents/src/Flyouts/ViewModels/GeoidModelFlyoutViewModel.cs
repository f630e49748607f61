/*
 * Backs a flyout where the user picks a geoid field file for a transformation set and names the
 * resulting geoid model. Every Update overload ends in the private Update(string), which reads the
 * file info through GeoidModelManager, takes Name from the file name and recomputes IsValid.
 * IsValid enables the accept command and drives the tooltip. Picking a file through
 * GetGeoidFieldFile leaves read-only mode, while activation and OnCancel reload the set's current
 * geoid model read-only. Name uniqueness is checked against the document's query cache through a
 * cached name set that is dropped whenever the file or model changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using Caliburn.Micro;

using Alrinor.Sprout.Dom.Cache;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows.Components.Contracts;

using Resources = Alrinor.Sprout.Windows.Components.Properties.Resources;
using Alrinor.Sprout.Windows.UserControls;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Dom.Windows.CoordinateSystems;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Media;
using Alrinor.Sprout.Model;
using System.Runtime.Caching;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed partial class GeoidModelFlyoutViewModel : Screen, IConditionalAcceptFlyoutViewModel, IDataErrorInfo
    {
        #region Public Constructors

        public GeoidModelFlyoutViewModel(ITransformationSet transformationSet, IDocumentContext documentContext)
        {
            // Only transformationSet is guarded; a null documentContext is accepted and handled by
            // UnitSettings and IsNameUnique.
            if (transformationSet == null)
            {
                throw new ArgumentNullException(nameof(transformationSet));
            }

            DisplayName = Properties.Resources.GeoidFieldFile_SelectTitle;
            this.documentContext = documentContext;
            // Starts read-only, so the flyout first shows the set's existing model rather than an
            // editable new one.
            isReadOnly = true;
            this.transformationSet = transformationSet;
            // Accept is enabled only while IsValid is true, read each time the command is
            // evaluated.
            acceptCommand = new DelegateCommand(OnOk, o => IsValid);
            cancellationCommand = new DelegateCommand(OnCancel);
        }

        #endregion Public Constructors

        #region Public Properties

        public ICommand AcceptCommand => acceptCommand;

        public ICommand CancellationCommand => cancellationCommand;

        public GeoidFieldFileInfo GeoidFieldFileInfo
        {
            get
            {
                return geoidFieldFileInfo;
            }

            private set
            {
                geoidFieldFileInfo = value;
                NotifyOfPropertyChange(() => GeoidFieldFileInfo);
            }
        }

        public bool HasErrors
        {
            get { return false; }
        }

        public bool IsReadOnly
        {
            get
            {
                return isReadOnly;
            }

            private set
            {
                if (Equals(value, isReadOnly))
                {
                    return;
                }

                isReadOnly = value;
                NotifyOfPropertyChange(() => IsReadOnly);
            }
        }

        public bool IsValid
        {
            get
            {
                return isValid;
            }

            set
            {
                isValid = value;
                NotifyOfPropertyChange(() => IsValid);
                // ValidationToolTip is derived from isValid, so its binding must be refreshed
                // whenever IsValid changes.
                NotifyOfPropertyChange(nameof(ValidationToolTip));
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                // An unchanged name is skipped only in read-only mode; in edit mode the same value
                // still recomputes IsValid, so re-setting it after a file change revalidates.
                if (string.Equals(name, value))
                {
                    if (isReadOnly)
                    {
                        return;
                    }
                }

                name = value;

                // Valid needs loaded file info assignable to the current transformation set, a
                // non-empty name and no clash with other geoid model names.
                IsValid = GeoidFieldFileInfo != null && GeoidFieldFileInfo.IsAssignable(transformationSet) && !string.IsNullOrEmpty(Name) && IsNameUnique();

                NotifyOfPropertyChange(() => Name);
            }
        }

        public IUnitSettings UnitSettings
        {
            get
            {
                // Without a document context a new UnitSettings instance is returned on every
                // read.
                return documentContext != null ? documentContext.UnitSettings.Current : new UnitSettings();
            }
        }

        public string ValidationToolTip
        {
            get
            {
                if (isValid)
                {
                    return null;
                }

                return Properties.Resources.GeoidFieldFile_InvalidToolTip;
            }
        }

        public string Error
        {
            get
            {
                return string.Empty;
            }
        }

        public string this[string columnName]
        {
            get
            {
                string result = string.Empty;

                // Only the Name column reports an error, and only once a file with a path is
                // loaded, so an empty flyout shows no error; empty and duplicate names share one
                // message.
                if (columnName == nameof(Name))
                {
                    if (GeoidFieldFileInfo != null && !string.IsNullOrEmpty(GeoidFieldFileInfo.FullPath))
                    {
                        if (string.IsNullOrEmpty(Name))
                        {
                            result = Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
                        }
                        else if (!IsNameUnique())
                        {
                            result = Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
                        }
                    }
                }

                return result;
            }
        }

        #endregion Public Properties

        #region Public Methods

        public void GetGeoidFieldFile()
        {
            var filePicker = new OpenFileLocationPicker
            {
                FileSystemTreeCustomizer = new FileSystemTreeCustomizer("DBase")
            };

            filePicker.ExtensionFilters.Add(new ExtensionFilter(Properties.Resources.GeoidFieldFile_FilterName,
                $"{Properties.Resources.GeoidFieldFile_FileExtension}"));

            var settings = UserFileSystemCache.Default;
            // The last picked path is kept in the user cache under a resource key and preselected
            // only if that file still exists.
            var initialDirectory = settings.Get(Properties.Resources.GeoidFieldFile_RegistryIdentifier) as string;
            if (initialDirectory != null && File.Exists(initialDirectory))
            {
                filePicker.SelectedFile = initialDirectory;
            }

            Alrinor.Sprout.Windows.UserControls.TaskDialog.FeedbackProvider.AttachFeedback(filePicker);
            var dialogResult = filePicker.ShowDialog(System.Windows.Application.Current.MainWindow);
            // ShowDialog returns a nullable bool; both false and null abort without touching any
            // state.
            if (dialogResult != true)
            {
                return;
            }

            if (!File.Exists(filePicker.SelectedFile))
            {
                return;
            }

            // Stored with infinite absolute expiration so the next pick starts at this file.
            settings.Set(Properties.Resources.GeoidFieldFile_RegistryIdentifier, filePicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);

            IsReadOnly = false;

            // Dropping the cached names makes IsNameUnique rebuild them; with IsReadOnly now
            // false, the rebuild treats every existing name as taken, including the currently
            // assigned model's.
            existingGeoidModelNames = null;

            Update(filePicker.SelectedFile);
        }

        public bool IsNameUnique()
        {
            // With no document or query cache every name counts as unique.
            if (documentContext == null || documentContext.QueryCache == null)
            {
                return true;
            }

            if (existingGeoidModelNames == null)
            {
                // A missing or transient model, or edit mode, blocks all existing names; a
                // persisted model shown read-only is left out so its own name does not clash.
                // Example: model "EGM96" shown read-only is omitted from the set, so Name "EGM96"
                // is unique.
                if (geoidModel == null || geoidModel.IsTransient() || !isReadOnly)
                {
                    existingGeoidModelNames = documentContext.QueryCache.GeoidModels.Select(l => l.Name).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
                }
                else
                {
                    existingGeoidModelNames = documentContext.QueryCache.GeoidModels.Where(l => !geoidModel.IsIdentical(l)).Select(l => l.Name).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
                }
            }

            // The set compares invariant-culture and case-insensitively, so "egm96" clashes with
            // "EGM96".
            return !existingGeoidModelNames.Contains(Name);
        }

        public void OnCancel(object o)
        {
            // Cancel returns to read-only and reloads the transformation set's own geoid model,
            // discarding any picked file.
            IsReadOnly = true;

            existingGeoidModelNames = null;

            Update(transformationSet.GeoidModel);
        }

        public void Update(ITransformationSet newTransformationSet)
        {
            // newTransformationSet must not be null, because its GeoidModel is read right away.
            transformationSet = newTransformationSet;

            Update(transformationSet.GeoidModel);
        }

        public void Update(IGeoidModel newGeoidModel)
        {
            bool isUpdated = false;

            // geoidModel must be set before Update(fileName), since that call sets Name and so
            // rebuilds the name set against this model.
            geoidModel = newGeoidModel;
            existingGeoidModelNames = null;

            string fileName;
            if (newGeoidModel != null)
            {
                // Lookup order: an existing local file first, then FileName if it exists as given,
                // otherwise a full path resolved by GeoidModelManager.
                if (!string.IsNullOrEmpty(newGeoidModel.LocalFileName) && File.Exists(newGeoidModel.LocalFileName))
                {
                    fileName = newGeoidModel.LocalFileName;
                    Update(fileName);
                    isUpdated = true;
                }
                else if (!string.IsNullOrEmpty(newGeoidModel.FileName))
                {
                    fileName = File.Exists(newGeoidModel.FileName)
                        ? newGeoidModel.FileName
                        : GeoidModelManager.GetFullGeoidModelFileName(newGeoidModel);

                    if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                    {
                        Update(fileName);
                        isUpdated = true;
                    }
                }
            }

            if (!isUpdated)
            {
                // No usable file was found, so the empty name resets the flyout to default file
                // info and an invalid state.
                Update(string.Empty);
            }
        }

        #endregion Public Methods

        #region Protected Methods

        protected override void OnActivate()
        {
            base.OnActivate();

            // A busy ticket keyed to TransformationSetViewModel covers the load and is disposed in
            // finally even if Initialize throws.
            var bsTicket = BusyManager.Instance.GetTicket(typeof(TransformationSetViewModel), Properties.Resources.GeoidFieldFile_Initializing);
            try
            {
                Initialize();
            }
            finally
            {
                bsTicket?.Dispose();
            }
        }

        #endregion Protected Methods

        #region Private Methods

        private void Initialize()
        {
            // Runs with the current isReadOnly, which is true on first activation, so the existing
            // model's own name is excluded from the clash check.
            Update(transformationSet);

            if (documentContext != null && documentContext.QueryCache != null)
            {
                existingGeoidModels = documentContext.QueryCache.GeoidModels;
            }
        }

        private void Update(string fileName)
        {
            // A missing file or a failed read by GeoidModelManager falls through to the default
            // branch below.
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName) && GeoidModelManager.Instance.TryGetGeoidFieldFileInfo(fileName, out var fileInfo))
            {
                GeoidFieldFileInfo = fileInfo;
                Name = Path.GetFileNameWithoutExtension(fileName);
                // Name's setter already computed validity but may have returned early in read-only
                // mode with an unchanged name, so it is recomputed here.
                IsValid = GeoidFieldFileInfo?.IsAssignable(transformationSet) == true && !string.IsNullOrEmpty(Name) && IsNameUnique();
                return;
            }

            GeoidFieldFileInfo = GeoidFieldFileInfo.Default;
            IsValid = false;
            // The Name setter may recompute IsValid after this; for an empty fileName the name is
            // empty, so IsValid stays false.
            Name = Path.GetFileNameWithoutExtension(fileName);
        }

        #endregion Private Methods

        #region Private Fields

        private readonly IDocumentContext documentContext;

        private IEnumerable<GeoidModel> existingGeoidModels;

        /// <summary>
        /// Names that count as taken; null means IsNameUnique rebuilds it on its next call.
        /// </summary>
        private HashSet<string> existingGeoidModelNames;

        private GeoidFieldFileInfo geoidFieldFileInfo;

        /// <summary>
        /// Model whose own name is excluded from the uniqueness check while read-only.
        /// </summary>
        private IGeoidModel geoidModel;

        private bool isReadOnly;

        private bool isValid;

        private ITransformationSet transformationSet;

        private string name;

        private readonly ICommand acceptCommand;
        private readonly ICommand cancellationCommand;

        #endregion Private Fields
    }
}
