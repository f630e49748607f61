/*
 * A screen view model that lets the user choose one code from a list and edit that code's
 * attributes in a flyout, all on a shared code container. Setting SelectedCode writes the choice
 * into the container and creates or retargets its code instance. When the loose-code map is
 * present, it also prunes the instance's attributes and applies the code's fixed ones. It then
 * refreshes the attribute summary and recomputes whether the flyout may open. The accept and
 * cancel commands forward to the flyout view model, refresh the summary again and close the
 * flyout. Accept leaves it open while the flyout reports errors. Deactivating the screen prunes
 * the attributes once more.
 */
namespace Alrinor.Sprout.Windows.Components.MultiEdits
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Caliburn.Micro;
    using Alrinor.Sprout.Dom.Coding;
    using Alrinor.Sprout.Dom.Windows.Coding;
    using Alrinor.Sprout.Model.Windows;
    using Alrinor.Sprout.Windows.Components.Flyouts.ViewModels;
    using Alrinor.Sprout.Windows.Components.ViewModels;
    using Alrinor.Sprout.Windows.Components.Properties;

    internal sealed class ChangeCodeViewModel : ChangeScreen
    {
        #region Fields

        /// <summary>
        /// Captured once, at the end of the constructor, from the container's instance and the
        /// initial selection. Both the SelectedCode setter and OnDeactivate skip pruning when it is
        /// null. Because it is assigned after SelectedCode in the constructor, the initial
        /// selection runs with it still null.
        /// </summary>
        private readonly IDictionary<string, object> looseCodes;
        private bool canOpenEditCodeAttributesFlyout;
        private bool isEditCodeAttributesFlyoutOpen;
        private CodeInfoViewModel selectedCode;
        private DelegateCommand acceptEditCodeAttributesFlyoutCommand;
        private DelegateCommand cancelEditCodeAttributesFlyoutCommand;
        private readonly ICodeContainer codeContainer;
        /// <summary>
        /// A private copy of the incoming codes with NoCode guaranteed at index 0, so the list
        /// always offers a "no code" choice.
        /// </summary>
        private readonly List<CodeInfoViewModel> codes;
        private EditCodeAttributesFlyoutViewModel editCodeAttributesFlyoutViewModel;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChangeCodeViewModel"/> class.
        /// </summary>
        /// <param name="codes"> The codes. </param>
        /// <param name="selectedCode"> The selected code. </param>
        /// <param name="codeContainer"> The code container. </param>
        public ChangeCodeViewModel(IEnumerable<CodeInfoViewModel> codes, CodeInfoViewModel selectedCode, ICodeContainer codeContainer)
        {
            // Only the container is checked here. A null codes sequence fails in ToList instead.
            if (codeContainer == null)
            {
                throw new ArgumentNullException("codeContainer");
            }

            // ToList copies the sequence, so inserting NoCode never touches the caller's
            // collection.
            this.codes = codes.ToList();
            if (!this.Codes.Contains(CodeInfoViewModel.NoCode))
            {
                this.Codes.Insert(0, CodeInfoViewModel.NoCode);
            }

            // The container must be stored before SelectedCode is set, because the setter writes
            // into it.
            this.codeContainer = codeContainer;
            // A null argument becomes NoCode. The backing field starts null and null differs from
            // NoCode, so the setter body runs even then and the summary and CanOpen flag are
            // initialised.
            this.SelectedCode = selectedCode ?? CodeInfoViewModel.NoCode;
            this.DisplayName = global::Alrinor.Sprout.Windows.Components.Properties.Resources.ContextMenu_Edit_code;
            this.AcceptEditCodeAttributesFlyoutCommand = new DelegateCommand(this.OnAcceptEditCodeAttributesFlyout);
            this.CancelEditCodeAttributesFlyoutCommand = new DelegateCommand(this.OnCancelEditCodeAttributesFlyout);
            // This assignment comes after the SelectedCode call above. Any flyout view model that
            // the setter built while creating an instance is replaced here.
            this.EditCodeAttributesFlyoutViewModel = new EditCodeAttributesFlyoutViewModel(codeContainer);
            this.looseCodes = global::Alrinor.Sprout.Windows.Components.ViewModels.CodeInfoViewModel.GetLooseCodes(codeContainer.CodeInstance, this.SelectedCode);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the AcceptEditCodeAttributesFlyoutCommand.
        /// </summary>
        public DelegateCommand AcceptEditCodeAttributesFlyoutCommand
        {
            get
            {
                return this.acceptEditCodeAttributesFlyoutCommand;
            }

            private set
            {
                this.acceptEditCodeAttributesFlyoutCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets the CancelEditCodeAttributesFlyoutCommand.
        /// </summary>
        public DelegateCommand CancelEditCodeAttributesFlyoutCommand
        {
            get
            {
                return this.cancelEditCodeAttributesFlyoutCommand;
            }

            private set
            {
                this.cancelEditCodeAttributesFlyoutCommand = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether user can open the edit code attributes flyout.
        /// </summary>
        public bool CanOpenEditCodeAttributesFlyout
        {
            get
            {
                return this.canOpenEditCodeAttributesFlyout;
            }

            set
            {
                // Raises the change notification only on a real change, so bound controls are not
                // refreshed needlessly.
                if (!object.Equals(this.canOpenEditCodeAttributesFlyout, value))
                {
                    this.canOpenEditCodeAttributesFlyout = value;
                    this.NotifyOfPropertyChange("CanOpenEditCodeAttributesFlyout");
                }
            }
        }

        /// <summary>
        /// Gets the CodeContainer.
        /// </summary>
        public ICodeContainer CodeContainer
        {
            get
            {
                return this.codeContainer;
            }
        }

        /// <summary>
        /// Gets the codes.
        /// </summary>
        public List<CodeInfoViewModel> Codes
        {
            get
            {
                return this.codes;
            }
        }

        /// <summary>
        /// Gets or sets the EditCodeAttributesFlyoutViewModel.
        /// </summary>
        public EditCodeAttributesFlyoutViewModel EditCodeAttributesFlyoutViewModel
        {
            get
            {
                return this.editCodeAttributesFlyoutViewModel;
            }

            private set
            {
                this.editCodeAttributesFlyoutViewModel = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is the edit code attributes flyout is open.
        /// </summary>
        public bool IsEditCodeAttributesFlyoutOpen
        {
            get
            {
                return this.isEditCodeAttributesFlyoutOpen;
            }

            set
            {
                if (!object.Equals(this.isEditCodeAttributesFlyoutOpen, value))
                {
                    this.isEditCodeAttributesFlyoutOpen = value;
                    this.NotifyOfPropertyChange("IsEditCodeAttributesFlyoutOpen");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected code.
        /// </summary>
        public CodeInfoViewModel SelectedCode
        {
            get
            {
                return this.selectedCode;
            }

            set
            {
                // The rest runs only when a different code is chosen. Reselecting the same item
                // leaves the instance and its attributes untouched.
                if (this.selectedCode != value)
                {
                    this.selectedCode = value;
                    this.CodeContainer.SelectedCode = this.selectedCode;
                    // NoCode and null skip the instance work but still reach the summary refresh
                    // and CanOpen update below.
                    if (this.selectedCode != null && this.selectedCode != CodeInfoViewModel.NoCode)
                    {
                        // With no instance yet, a new one named after the chosen code is boxed
                        // through the container. It becomes the sole entry of the instance
                        // container, which is created if missing and cleared otherwise. The flyout
                        // view model is then rebuilt so it works against the new instance.
                        if (this.CodeContainer.CodeInstance == null)
                        {
                            CodeInstance codeInstance = new CodeInstance(this.selectedCode.Name);
                            CodeInstanceViewModel codeInstanceViewModel = ((ISproutDomainViewModel)this.CodeContainer).TryBoxAdditional<ICodeInstance>(codeInstance) as CodeInstanceViewModel;

                            if (this.CodeContainer.CodeInstanceContainer == null)
                            {
                                this.CodeContainer.CodeInstanceContainer = new List<ICodeInstance>();
                            }

                            this.CodeContainer.CodeInstanceContainer.Clear();
                            this.CodeContainer.CodeInstanceContainer.Add(codeInstanceViewModel);
                            this.EditCodeAttributesFlyoutViewModel = new EditCodeAttributesFlyoutViewModel(this.CodeContainer);
                            this.NotifyOfPropertyChange("EditCodeAttributesFlyoutViewModel");
                        }
                        else
                        {
                            // With an existing instance, only its CodeId is retargeted to the new
                            // code's Name. Existing attribute values are kept for the pruning step
                            // below.
                            string codeId = this.selectedCode.Name;
                            if (this.CodeContainer.CodeInstance.CodeId != codeId)
                            {
                                this.CodeContainer.CodeInstance.CodeId = codeId;
                            }
                        }

                        ICode code = this.selectedCode.CodeInfo != null ? this.selectedCode.CodeInfo.Code : null;
                        if (code != null && this.looseCodes != null)
                        {
                            // Pruning runs before fixed attributes are applied, so fixed values
                            // written by the second call are not removed by the first.
                            CodeInstance.PruneAttributes(code, this.CodeContainer.CodeInstance, this.looseCodes);
                            CodeInstance.ApplyFixedAttributes(code, this.CodeContainer.CodeInstance);
                        }
                    }

                    CodeInfoViewModel.RefreshCodeAttributeSummary(this.CodeContainer);
                    // Must follow the summary refresh and instance updates, since the check reads
                    // the container's current selection and instance attributes.
                    this.CanOpenEditCodeAttributesFlyout = CanEditCodeAttributes(this.CodeContainer);
                    this.NotifyOfPropertyChange("SelectedCode");
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens the edit code attributes flyout.
        /// </summary>
        public void OpenEditCodeAttributesFlyout()
        {
            // Marks the flyout open only when its view model implements IActivate; otherwise the
            // flag is set false.
            this.IsEditCodeAttributesFlyoutOpen = ActivateFlyout(this.EditCodeAttributesFlyoutViewModel);
        }

        /// <summary>
        /// The on deactivate event handler.
        /// </summary>
        /// <param name="close"> A value whether deactivation was a result of closing. </param>
        protected override void OnDeactivate(bool close)
        {
            // Repeats only the pruning step of the SelectedCode setter for the current code. Fixed
            // attributes are not reapplied on the way out.
            if (this.selectedCode != null && this.selectedCode != CodeInfoViewModel.NoCode)
            {
                ICode code = this.selectedCode.CodeInfo != null ? this.selectedCode.CodeInfo.Code : null;
                if (code != null && this.looseCodes != null)
                {
                    CodeInstance.PruneAttributes(code, this.CodeContainer.CodeInstance, this.looseCodes);
                }
            }

            base.OnDeactivate(close);
        }

        /// <summary>
        /// The activate flyout.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <returns>
        /// The activate flyout.
        /// </returns>
        private static bool ActivateFlyout(object obj)
        {
            // Any object without IActivate is left alone and reported as not activated.
            IActivate flyoutVm = obj as IActivate;
            if (flyoutVm != null)
            {
                flyoutVm.Activate();

                return true;
            }

            return false;
        }

        /// <summary>
        /// The can edit code attributes.
        /// </summary>
        /// <param name="codeContainer">
        /// The code container.
        /// </param>
        /// <returns>
        /// The can edit code attributes.
        /// </returns>
        private static bool CanEditCodeAttributes(object codeContainer)
        {
            // Reads the selection back from the container rather than from this view model's
            // field. A null container yields false.
            var selectedCode = codeContainer == null ? null : (CodeInfoViewModel)(codeContainer as ICodeContainer).SelectedCode;
            if (selectedCode == null || selectedCode == CodeInfoViewModel.NoCode)
            {
                return false;
            }

            // Either source of attributes is enough. Example: the code definition lists 0
            // attributes while the instance holds 2, giving false | true, so the flyout may open.
            var codeHasAttributes = selectedCode.CodeInfo != null && selectedCode.CodeInfo.Code.Attributes != null && selectedCode.CodeInfo.Code.Attributes.Count > 0;
            var codeInstance = (codeContainer as ICodeContainer).CodeInstance;
            var codeContainerHasAttributes = codeInstance != null && codeInstance.Attributes != null && codeInstance.Attributes.Count > 0;
            // The non-short-circuit OR evaluates both flags, but both are already computed, so the
            // result equals a logical OR.
            return codeHasAttributes | codeContainerHasAttributes;
        }

        /// <summary>
        /// The deactivate flyout.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        /// <returns>
        /// The deactivate flyout.
        /// </returns>
        private static bool DeactivateFlyout(object obj)
        {
            // The return value is the new "is open" state, not a success flag. It is false after a
            // successful deactivation and true when the object cannot be deactivated, so the
            // flyout stays marked open.
            IDeactivate flyoutVm = obj as IDeactivate;
            if (flyoutVm != null)
            {
                flyoutVm.Deactivate(true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The on accept edit code attributes flyout.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        private void OnAcceptEditCodeAttributesFlyout(object obj)
        {
            // Without a flyout view model there is nothing to commit or close.
            if (this.EditCodeAttributesFlyoutViewModel == null)
            {
                return;
            }

            // The flyout commits its edits first, so the summary refresh below reflects the
            // accepted values.
            this.EditCodeAttributesFlyoutViewModel.OnOk(obj);
            if (this.EditCodeAttributesFlyoutViewModel.CodeContainer != null)
            {
                CodeInfoViewModel.RefreshCodeAttributeSummary(this.EditCodeAttributesFlyoutViewModel.CodeContainer);
            }

            // When the flyout reports validation errors it stays open so the user can correct
            // them.
            if (!this.EditCodeAttributesFlyoutViewModel.HasErrors)
            {
                this.IsEditCodeAttributesFlyoutOpen = DeactivateFlyout(this.EditCodeAttributesFlyoutViewModel);
            }
        }

        /// <summary>
        /// The on cancel edit code attributes flyout.
        /// </summary>
        /// <param name="obj">
        /// The object.
        /// </param>
        private void OnCancelEditCodeAttributesFlyout(object obj)
        {
            if (this.EditCodeAttributesFlyoutViewModel == null)
            {
                return;
            }

            // Cancel lets the flyout discard its edits before the summary is refreshed from the
            // container.
            this.EditCodeAttributesFlyoutViewModel.OnCancel(obj);
            if (this.EditCodeAttributesFlyoutViewModel.CodeContainer != null)
            {
                CodeInfoViewModel.RefreshCodeAttributeSummary(this.EditCodeAttributesFlyoutViewModel.CodeContainer);
            }

            // Unlike accept, cancel closes the flyout whatever its error state.
            this.IsEditCodeAttributesFlyoutOpen = DeactivateFlyout(this.EditCodeAttributesFlyoutViewModel);
        }

        #endregion
    }
}
