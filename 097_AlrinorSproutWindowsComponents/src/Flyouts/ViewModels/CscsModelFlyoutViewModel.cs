/*
 * Lets the user pick a field file for a transformation set, shows what that file holds, and checks
 * the proposed name against the names of the models already in the document's query cache.
 * Activation loads the transformation set's current model. Update(ICscsModel) resolves that model
 * to a file path, and Update(string) reads the file's info and sets Name and IsValid. Each change
 * to Name recomputes IsValid, which enables the accept command and drives the tooltip. The cached
 * set of existing names is built lazily and cleared whenever the model or file changes, so
 * uniqueness is always checked against the current mode.
 */
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.CoordinateSystems;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Utility.Caching;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.UserControls.TaskDialog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Runtime.Caching;
namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    public sealed partial class CscsModelFlyoutViewModel : Screen, IConditionalAcceptFlyoutViewModel, IDataErrorInfo
    {
        private readonly IDocumentContext documentContext;
        private CscsFieldFileInfo cscsFieldFileInfo;
        private ICscsModel cscsModel;
        private HashSet<string> existingCscsModelNames;
        private IEnumerable<CscsModel> existingCscsModels;
        private bool isReadOnly;
        private bool isValid;
        private string name;
        private ITransformationSet transformationSet;
        private readonly ICommand acceptCommand;
        private readonly ICommand cancellationCommand;
        public CscsModelFlyoutViewModel(ITransformationSet transformationSet, IDocumentContext documentContext)
        {
            // Only the transformation set is required; a null document context is allowed and
            // handled by UnitSettings and IsNameUnique.
            this.transformationSet = transformationSet ?? throw new ArgumentNullException(nameof(transformationSet));
            this.documentContext = documentContext;
            // The flyout starts read-only and becomes editable only after GetCscsFieldFile picks
            // an existing file.
            isReadOnly = true;
            // Accept is enabled only while IsValid is true.
            acceptCommand = new DelegateCommand(OnOk, (object obj) => IsValid);
            cancellationCommand = new DelegateCommand(OnCancel);
            DisplayName = Properties.Resources.CscsFieldFile_SelectTitle;
        }
        public ICommand AcceptCommand => acceptCommand;
        public ICommand CancellationCommand => cancellationCommand;
        public CscsFieldFileInfo CscsFieldFileInfo
        {
            get => cscsFieldFileInfo;
            private set
            {
                cscsFieldFileInfo = value;
                NotifyOfPropertyChange(nameof(CscsFieldFileInfo));
            }
        }
        public string Error => string.Empty;
        public bool HasErrors => false;
        public bool IsReadOnly
        {
            get => isReadOnly;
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
            get => isValid;
            set
            {
                isValid = value;
                NotifyOfPropertyChange(() => IsValid);
                // ValidationToolTip is derived from IsValid, so it must be re-announced along with
                // it.
                NotifyOfPropertyChange(nameof(ValidationToolTip));
            }
        }
        public string Name
        {
            get => name;
            set
            {
                // An unchanged name is skipped only in read-only mode; when editable, assigning
                // the same value still reruns validation, for example after a new file has been
                // picked.
                if (string.Equals(name, value) && IsReadOnly)
                {
                    return;
                }

                name = value;
                // Invalid when there is no file info, the file can't be assigned to this
                // transformation set, the name is empty, or the name collides with an existing
                // model.
                if (CscsFieldFileInfo == null || !CscsFieldFileInfo.IsAssignable(transformationSet) || string.IsNullOrEmpty(Name) || !IsNameUnique())
                {
                    IsValid = false;
                }
                else
                {
                    IsValid = true;
                }

                NotifyOfPropertyChange(nameof(Name));
            }
        }
        /// <summary>
        /// Without a document context, a fresh UnitSettings object supplies the units.
        /// </summary>
        public IUnitSettings UnitSettings => documentContext != null ? documentContext.UnitSettings.Current : new UnitSettings();
        public string ValidationToolTip
        {
            get
            {
                if (!IsValid)
                {
                    return Properties.Resources.CscsFieldFile_InvalidToolTip;
                }

                return null;
            }
        }
        public string this[string columnName]
        {
            get
            {
                var result = string.Empty;
                // IDataErrorInfo check: only Name has a rule, and every other column reports no
                // error.
                if (columnName != nameof(Name))
                {
                    return result;
                }

                // With no file loaded, no error is shown, so the empty form isn't flagged before
                // the user picks anything.
                if (string.IsNullOrEmpty(CscsFieldFileInfo?.FullPath))
                {
                    return string.Empty;
                }

                if (string.IsNullOrEmpty(Name) || !IsNameUnique())
                {
                    return Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists;
                }

                return result;
            }
        }
        public void GetCscsFieldFile()
        {
            var openFileLocationPicker = new OpenFileLocationPicker
            {
                FileSystemTreeCustomizer = new FileSystemTreeCustomizer(Properties.Resources.FieldFilesFolderName)
            };
            openFileLocationPicker.ExtensionFilters.Add(new ExtensionFilter(Properties.Resources.CscsFieldFile_FilterName, new[] { "*" + Properties.Resources.CscsFieldFile_FileExtension }));
            var userFileSystemCache = UserFileSystemCache.Default;
            // The last picked file is cached under the folder-name key and preselected only if it
            // still exists on disk.
            var v = userFileSystemCache.Get(Properties.Resources.FieldFilesFolderName) as string;
            if (v != null && File.Exists(v))
            {
                openFileLocationPicker.SelectedFile = v;
            }
            FeedbackProvider.AttachFeedback(openFileLocationPicker);
            var num = openFileLocationPicker.ShowDialog(System.Windows.Application.Current.MainWindow);
            // ShowDialog returns a nullable bool, so comparing with true treats both false and
            // null as a cancel.
            var num2 = true;
            if (!(num == num2))
            {
                return;
            }

            if (!File.Exists(openFileLocationPicker.SelectedFile))
            {
                return;
            }

            // The choice is remembered with no expiry, so the next dialog opens on it.
            userFileSystemCache.Set(Properties.Resources.FieldFilesFolderName, openFileLocationPicker.SelectedFile, ObjectCache.InfiniteAbsoluteExpiration);
            IsReadOnly = false;
            // Clearing the name cache while editable makes IsNameUnique rebuild it from all
            // models, with none excluded.
            existingCscsModelNames = null;
            Update(openFileLocationPicker.SelectedFile);
        }
        public bool IsNameUnique()
        {
            // Without a document context or query cache there is nothing to compare against, so
            // every name counts as unique.
            if (documentContext == null || documentContext.QueryCache == null)
            {
                return true;
            }

            // The set is built once and reused until Update, OnCancel or GetCscsFieldFile resets
            // it to null.
            if (existingCscsModelNames == null)
            {
                // While a saved model is shown read-only, its own name is left out so it doesn't
                // clash with itself. For example, if model "A" is displayed, "A" passes; after a
                // new file is picked, "A" clashes.
                if (cscsModel == null || cscsModel.IsTransient() || !IsReadOnly)
                {
                    // The comparison ignores case, so "Field" and "field" count as duplicates.
                    existingCscsModelNames = documentContext.QueryCache.CscsModels.Select((CscsModel c) => c.Name).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
                }
                else
                {
                    existingCscsModelNames = (from c in documentContext.QueryCache.CscsModels
                                              where !cscsModel.IsIdentical(c)
                                              select c.Name).ToHashSet(StringComparer.InvariantCultureIgnoreCase);
                }
            }

            return !existingCscsModelNames.Contains(Name);
        }
        public void OnCancel(object o)
        {
            // Cancel returns to read-only mode and reloads the model from the transformation set,
            // discarding any picked file.
            IsReadOnly = true;
            existingCscsModelNames = null;
            Update(transformationSet.CscsModel);
        }
        public void Update(ITransformationSet newTransformationSet)
        {
            transformationSet = newTransformationSet;
            Update(transformationSet.CscsModel);
        }
        public void Update(ICscsModel newCscsModel)
        {
            var updated = false;
            cscsModel = newCscsModel;
            existingCscsModelNames = null;
            if (newCscsModel != null)
            {
                // Path order is the local file if it exists, then FileName if it exists, and
                // otherwise the full name that CscsModelManager builds for the model.
                if (!string.IsNullOrEmpty(newCscsModel.LocalFileName) && File.Exists(newCscsModel.LocalFileName))
                {
                    Update(newCscsModel.LocalFileName);
                    updated = true;
                }
                else if (!string.IsNullOrEmpty(newCscsModel.FileName))
                {
                    var fileName = File.Exists(newCscsModel.FileName) ? newCscsModel.FileName : CscsModelManager.GetFullCscsModelFileName(newCscsModel);
                    if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                    {
                        Update(fileName);
                        updated = true;
                    }
                }
            }

            // When no path resolves, or the model is null, the view falls back to the default,
            // empty state below.
            if (updated)
            {
                return;
            }

            Update(string.Empty);
        }
        protected override void OnActivate()
        {
            base.OnActivate();
            // The busy ticket is held only while Initialize runs and is released when the using
            // block ends.
            using (BusyManager.Instance.GetTicket(typeof(CscsModelFlyoutViewModel), Properties.Resources.ActiveQueryCache))
            {
                Initialize();
            }
        }
        private void Initialize()
        {
            Update(transformationSet);
            if (documentContext != null && documentContext.QueryCache != null)
            {
                existingCscsModels = documentContext.QueryCache.CscsModels;
            }
        }
        private void Update(string fileName)
        {
            // The info is used only if the path is non-empty, exists, and the manager can read it;
            // otherwise the default info is shown.
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName) && CscsModelManager.Instance.TryGetCscsFieldFileInfo(fileName, out var cscsFieldFileInfo))
            {
                CscsFieldFileInfo = cscsFieldFileInfo;
                Name = CscsFieldFileInfo.Name;
                // This recomputes the same conditions that the Name setter has just applied.
                IsValid = CscsFieldFileInfo.IsAssignable(transformationSet) && !string.IsNullOrEmpty(Name) && IsNameUnique();
            }
            else
            {
                CscsFieldFileInfo = CscsFieldFileInfo.Default;
                // Setting Name afterwards reruns validation against the default info.
                IsValid = false;
                Name = CscsFieldFileInfo.Name;
            }
        }
    }
}
