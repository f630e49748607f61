/*
 * Wraps a code table for grid editing: it builds bindable row view models for the table's blocks,
 * code groups, layers and line styles, one row per domain item, and reports validation errors
 * through INotifyDataErrorInfo. The only rule it checks is that each code group name is not blank
 * and differs from every other group's name. Errors are reported only while IsValidating is on,
 * and switching it raises ErrorsChanged for each validated property. New groups go into both the
 * row collection and the domain table, and are registered for validation.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Dom.Extensions;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Model.Windows;
using Alrinor.Sprout.Reporting;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Utility.Comparer;
using Alrinor.Sprout.Windows.Components.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;

#endregion

namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels
{
    public sealed class CodeTableViewModel : BaseViewModel, IDataValidator
    {
        #region Fields

        /// <summary>
        /// Gates both HasErrors and GetErrors: while false, no errors are reported even if rules
        /// fail.
        /// </summary>
        private bool isValidating;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeTableViewModel"/> class.
        /// </summary>
        public CodeTableViewModel()
            : this(false)
        {
        }

        /// <summary>
        /// Called with true only by the lazy NoCodeTable instance; the public parameterless
        /// constructor passes false. Context is not assigned here, so every row view model built
        /// below receives a null context.
        /// </summary>
        private CodeTableViewModel(bool isNoCodeTable)
        {
            this.IsNoCodeTable = isNoCodeTable;
            this.CodeTableDomainViewModel = new CodeTable();
            // The flag picks which resource string names the table.
            this.CodeTableDomainViewModel.Name = this.IsNoCodeTable
                ? Properties.Resources.CodeTableViewModel_CodeTableViewModel_No_Code_Table
                : Properties.Resources.CodeTableViewModel_FieldCodes;
            this.Blocks = new BindableCollection<BlockGridViewModel>(
                this.CodeTableDomainViewModel.Blocks.Select(b => new BlockGridViewModel(this.Context, b)));
            // Code group rows get this instance as their parent table, unlike the other row types.
            this.CodeGroups = new BindableCollection<CodeGroupGridViewModel>(this.CodeTableDomainViewModel.CodeGroups.Select(cg => new CodeGroupGridViewModel(this.Context, cg, this)));
            this.Layers = new BindableCollection<LayerGridViewModel>(
                this.CodeTableDomainViewModel.Layers.Select(l => new LayerGridViewModel(this.Context, l)));
            this.LineStyles = new BindableCollection<LineStyleGridViewModel>(
                this.CodeTableDomainViewModel.LineStyles.Select(l => new LineStyleGridViewModel(this.Context, l)));
        }

        /// <summary>
        /// The view model of a document's code table (142's object inspector, 122's code manager): the rows are built from that table
        /// in the given context.
        /// </summary>
        public CodeTableViewModel(DomainItemViewModelContext context, ICodeTable codeTable)
        {
            // Context is assigned before the collections are built, because the row lambdas read
            // this.Context when each collection is filled.
            this.Context = context;
            // A null table throws, while a null context is accepted and passed to every row.
            this.CodeTableDomainViewModel = codeTable ?? throw new ArgumentNullException(nameof(codeTable));
            this.Blocks = new BindableCollection<BlockGridViewModel>(
                this.CodeTableDomainViewModel.Blocks.Select(b => new BlockGridViewModel(this.Context, b)));
            this.CodeGroups = new BindableCollection<CodeGroupGridViewModel>(this.CodeTableDomainViewModel.CodeGroups.Select(cg => new CodeGroupGridViewModel(this.Context, cg, this)));
            this.Layers = new BindableCollection<LayerGridViewModel>(
                this.CodeTableDomainViewModel.Layers.Select(l => new LayerGridViewModel(this.Context, l)));
            this.LineStyles = new BindableCollection<LineStyleGridViewModel>(
                this.CodeTableDomainViewModel.LineStyles.Select(l => new LineStyleGridViewModel(this.Context, l)));
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///   Default classification to use
        /// </summary>
        public string DefaultClassification
        {
            get => this.CodeTableDomainViewModel.DefaultClassification;
            set
            {
                // The ordinal comparison skips the write and the change notification when the
                // value is unchanged.
                if (!string.Equals(this.DefaultClassification, value))
                {
                    this.CodeTableDomainViewModel.DefaultClassification = value;
                    this.NotifyOfPropertyChange(() => this.DefaultClassification);
                }
            }
        }
        

        /// <summary>
        /// Created on first access and then shared by every caller, so all of them see one
        /// instance.
        /// </summary>
        public static CodeTableViewModel NoCodeTable => NoCodeTableField.Value;

        public IEnumerable<CodeGridViewModel> AllCodes 
        {
            get
            {
                // The result is lazy and recomputed on each enumeration, so it follows later group
                // or code changes. It yields every group's UnfilteredCodes in group order.
                return this.CodeGroups.SelectMany(g => g.UnfilteredCodes);
            }       
        }

        public BindableCollection<BlockGridViewModel> Blocks { get; }

        public BindableCollection<CodeGroupGridViewModel> CodeGroups { get; }

        /// <summary>
        /// Null whenever Context is another kind of context or is unset.
        /// </summary>
        public CodeManagerContext CodeManagerContext => this.Context as CodeManagerContext;

        public ICodeTable CodeTable
        {
            get => this.CodeTableDomainViewModel.BoxedObject<ICodeTable>();
        }

        public ICodeTable CodeTableDomainViewModel { get; }

        public DomainItemViewModelContext Context { get; set; }

        public bool IsFieldCodeTable => this.CodeTableDomainViewModel.IsFieldCodeTable();

        public bool IsNoCodeTable { get; } = false;

        /// <summary>
        /// Returns the same collection instance as CodeGroups, not a copy.
        /// </summary>
        public BindableCollection<CodeGroupGridViewModel> Items { get { return this.CodeGroups; } }

        public BindableCollection<LayerGridViewModel> Layers { get; }

        public BindableCollection<LineStyleGridViewModel> LineStyles { get; }
        public bool StartEditOnFirstColumnOnLoad { get; set; } = false;

        /// <summary>
        /// Gets the validation context.
        /// </summary>
        /// <value>The validation context.</value>
        public ValidationContext ValidationContext { get; } = new ValidationContext();

        /// <summary>
        ///   Gets a value indicating whether errors exist.
        /// </summary>
        /// <value><c>true</c> if this instance has errors; otherwise, <c>false</c>.</value>
        bool INotifyDataErrorInfo.HasErrors => this.isValidating
            && (this.ValidationContext.HasValidationErrors(this)
                || this.CodeGroups.Any(i => i.HasErrors));

        /// <summary>
        /// Gets or sets a value indicating whether this instance is validating.
        /// </summary>
        /// <value><c>true</c> if this instance is validating; otherwise, <c>false</c>.</value>
        bool IDataValidator.IsValidating
        {
            get => this.isValidating;
            set
            {
                // Notifications go out only on a real change, one per property the validation
                // context has rules for, so bound controls refresh their error state.
                if (this.isValidating != value)
                {
                    this.isValidating = value;
                    foreach (var property in this.ValidationContext.GetValidatedProperties(this))
                    {
                        this.RaiseErrorsChanged(property);
                    }
                }
            }
        }

        #endregion

        #region Public Methods and Operators

        public void AddNewCodeGroup()
        {
            // Starts from the resource name and lets NumberedNameBuilder add a number if that name
            // is already in the set of current group names.
            string name = NumberedNameBuilder.AppendNumberIfNameExits(
                Properties.Resources.NewObjectinCodeManager_Group,
                this.CodeGroups.Select(
                    g => g.Name).ToHashSet());
            var dbObject = new Dom.Coding.CodeGroup(name);
            // Editing starts on the first column, so the user can rename the new group at once.
            var codeGroupViewModel = new CodeGroupGridViewModel(this.Context, dbObject, this) 
            { StartEditOnFirstColumnOnLoad = true };
            // The row and its domain group are added together, keeping the grid and the table in
            // step.
            this.CodeGroups.Add(codeGroupViewModel);
            this.CodeTableDomainViewModel.CodeGroups.Add(codeGroupViewModel.CodeGroup);
            // The rule goes into ValidationContext, so the new group's name is checked like the
            // others.
            this.RegisterCodeGroupValidation(codeGroupViewModel);
        }

        public void Dispose()
        {
            // Without a CodeManagerContext there is no handler to detach.
            if (this.CodeManagerContext == null)
            {
                return;
            }

            this.CodeManagerContext.CodeGroupNamesChanged -= this.RaiseCodeGroupNameErrorsChanged;
        }        

        /// <summary>
        ///   Gets all validation rules.
        /// </summary>
        /// <returns>An enumerable that contains the validation rules.</returns>
        public IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // Field code tables contribute no name rules at all.
            if (this.IsFieldCodeTable)
            {
                return Enumerable.Empty<ValidationRuleContainer>();
            }

            // Lazy: one rule per group that exists when the sequence is enumerated, each tied to
            // that group's Name property.
            return this.CodeGroups.Select(
                b => ValidationRuleContainer.Simple(b, ExpressionUtils.GetPropertyName(() => b.Name), () => this.ValidateCodeGroupNames(b)));
        }

        public void RegisterCodeGroupValidation(CodeGroupGridViewModel codeGroupViewModel)
        {
            this.ValidationContext.ValidationRules.Add(ValidationRuleContainer.Simple(codeGroupViewModel, ExpressionUtils.GetPropertyName(() => codeGroupViewModel.Name), () => ValidateCodeGroupNames(codeGroupViewModel)));
        }        
        #endregion

        #region Explicit Interface Methods

        /// <summary>
        ///   Gets all errors for a given property.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>An enumerable of errors.</returns>
        IEnumerable INotifyDataErrorInfo.GetErrors(string propertyName)
        {
            if (this.isValidating)
            {
                // Combines this table's own errors for the property with errors from every group.
                var base1 = this.ValidationContext.GetValidationErrors(this, propertyName);
                // Groups are asked with an empty property name, which by INotifyDataErrorInfo
                // convention means entity-level errors. Only string entries are kept.
                return base1.Concat(this.CodeGroups.SelectMany(cg => cg.GetErrors(string.Empty).OfType<string>()));
            }
            return Enumerable.Empty<string>();
        }

        /// <summary>
        /// Signals the UI that the error state of a specific property has changed.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        void INotifyDataErrorInfoEx.NotifyOfErrorChange(string propertyName)
        {
            this.RaiseErrorsChanged(propertyName);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Handler for the context's name-change event. One group's rename can make another group's
        /// name valid or invalid, so every group's Name error state is raised again, not just the
        /// renamed one.
        /// </summary>
        internal void RaiseCodeGroupNameErrorsChanged(object sender, EventArgs eventArgs)
        {
            foreach (var codeGroupGridViewModel in this.CodeGroups)
            {
                this.ValidationContext.RaiseErrorsChanged(
                    codeGroupGridViewModel,
                    ExpressionUtils.GetPropertyName(() => codeGroupGridViewModel.Name));
            }
        }

        /// <summary>
        /// Raises the <see cref="ErrorsChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        private void RaiseErrorsChanged(string propertyName)
        {
            // Safe without a null check because the event starts with an empty delegate.
            this.ErrorsChanged(this, new DataErrorsChangedEventArgs(propertyName));
        }

        private static readonly Lazy<CodeTableViewModel> NoCodeTableField = new Lazy<CodeTableViewModel> (() => new CodeTableViewModel(true));

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged = delegate { };

        private string ValidateCodeGroupNames(CodeGroupGridViewModel codeGroupGridViewModel)
        {
            // Returns the error text, or null when the name is valid. Example: a group with Id 1
            // named "Roads" and another with Id 2 named "Roads" each get the message, because each
            // is compared only against groups with other Ids. A single group named "Roads" never
            // matches itself. A whitespace-only name fails before any comparison is made.
            return codeGroupGridViewModel.Name.IsNullOrWhiteSpace()
                ? Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists
                : this.CodeGroups.Where(
                    b =>
                            b.Id != codeGroupGridViewModel.Id)
                    .Select(b => b.Name)
                    .ContainsTrimmed(codeGroupGridViewModel.Name, StringComparison.CurrentCulture)
                    ? Properties.Resources.ToolTip_Field_Name_Is_Empty_Or_Already_Exists
                    : null;
        }

        #endregion
    }
}
