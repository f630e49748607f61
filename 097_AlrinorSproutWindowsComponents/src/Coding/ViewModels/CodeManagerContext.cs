namespace Alrinor.Sprout.Windows.Components.Coding.ViewModels {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Dom.Coding;
    using Dom.Persistence;
    using Dom.Persistence.ClassificationRules;
    using ComponentModel.Validation;
    using Windows.Components.Contracts;

    /// <summary>
    /// Encapsulates the code manager context.
    /// </summary>
    public sealed class CodeManagerContext : ValidatingDomainItemViewModelContext {
        /// <summary>
        /// Backing store for CodeClassification. It stays null until the classification is first
        /// assigned.
        /// </summary>
        private CodeClassification codeClassification;
        private object selectedItem;

        /// <summary>
        /// Occurs when block properties change.
        /// </summary>
        public event EventHandler BlockAttributeNamesChanged = delegate { };

        /// <summary>
        /// Occurs when block names change.
        /// </summary>
        public event EventHandler BlockNamesChanged = delegate { };

        /// <summary>
        /// Occurs when code properties change.
        /// </summary>
        public event EventHandler CodeAttributeNamesChanged = delegate { };

        /// <summary>
        /// Occurs when the code classification changes.
        /// </summary>
        public event EventHandler CodeClassificationChanged = delegate { };

        /// <summary>
        /// Occurs when code group names change.
        /// </summary>
        public event EventHandler CodeGroupNamesChanged = delegate { };

        /// <summary>
        /// Occurs when code names change.
        /// </summary>
        public event EventHandler CodeNamesChanged = delegate { };

        /// <summary>
        /// Occurs when layer names change.
        /// </summary>
        public event EventHandler LayerNamesChanged = delegate { };

        /// <summary>
        /// Occurs when quick codes change.
        /// </summary>
        public event EventHandler QuickCodesChanged = delegate { };

        /// <summary>
        /// Occurs when the selected item changed.
        /// </summary>
        public event EventHandler SelectedItemChanged = delegate { };

        /// <summary>
        /// Occurs when the selected row changed.
        /// </summary>
        public event EventHandler SelectedRowChanged = delegate { };
        private CodeGridViewModel currentCode;
        private CodeGroupGridViewModel currentCodeGroup;
        private CodeTableViewModel currentCodeTable;
        /// <summary>
        /// The list instance is created once and is never replaced, so callers change its contents
        /// in place. Changing its contents raises no event.
        /// </summary>
        private readonly List<CodeGroupGridViewModel> selectedCodeGroups = new List<CodeGroupGridViewModel>();

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeManagerContext" /> class.
        /// </summary>
        /// <param name="documentContext">Context of the document.</param>
        /// <param name="validationContext">Context of the validation.</param>
        public CodeManagerContext( 
            IDocumentContext documentContext,
            ValidationContext validationContext
            )
            : base( documentContext, validationContext ) {
        }

        /// <summary>
        /// Gets or sets the code classification.
        /// </summary>
        public CodeClassification CodeClassification {
            get { return this.codeClassification; }

            set {
                // The field is stored before the rule check so that handlers of the events raised
                // below already see the new classification.
                this.codeClassification = value;

                if (this.CurrentCode != null) {
                    var cls = this.codeClassification;

                    // A code breaks the new classification when any one rule rejects it. A null
                    // classification or one with no rules keeps the selection as it is.
                    if ( cls != null && cls.Rules.Any( r => 
                            !r.IsCompliant( this.CurrentCode.CodeViewModel )
                        ) ) {
                        // Falls back to the enclosing group, or to the table when there is no
                        // group, so that a code the rules reject does not stay selected. This goes
                        // through SelectedItem so that CurrentCode is cleared and
                        // SelectedItemChanged is raised before CodeClassificationChanged.
                        this.SelectedItem = (object) this.CurrentCodeGroup ?? this.CurrentCodeTable;
                    }
                }

                // Raised on every assignment, even when the same classification is set again or
                // the selection is left alone.
                this.RaiseCodeClassificationChanged();
            }
        }
 
        /// <summary> 
        /// Gets the current code. 
        /// </summary> 
        public CodeGridViewModel CurrentCode { 
            get {
                return this.currentCode;
            }

            // Only SelectedItem updates the current table, group and code, which keeps the three
            // consistent with each other.
            private set {
                this.currentCode = value;
            }
        } 

        /// <summary> 
        /// Gets the current code group. 
        /// </summary> 
        public CodeGroupGridViewModel CurrentCodeGroup { 
            get {
                return this.currentCodeGroup;
            }

            private set {
                this.currentCodeGroup = value;
            }
        } 

        /// <summary> 
        /// Gets the current code table. 
        /// </summary> 
        public CodeTableViewModel CurrentCodeTable { 
            get {
                return this.currentCodeTable;
            }

            private set {
                this.currentCodeTable = value;
            }
        } 

        /// <summary>
        /// Gets the selected code groups.
        /// </summary>
        public List<CodeGroupGridViewModel> SelectedCodeGroups { 
            get { 
                return this.selectedCodeGroups; 
            }
        }

        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        public object SelectedItem { 
            get { 
                return this.selectedItem; 
            }

            set {
                // Reference equality stops a repeated selection of the same item from resetting
                // the current items or raising SelectedItemChanged again.
                if ( this.selectedItem == value ) {
                    return;
                }

                this.selectedItem = value;

                // Exactly one of table, group or code becomes the current item, and the levels
                // below it are cleared. Selecting a group, for example, keeps its table and sets
                // CurrentCode to null.
                var cvm = this.selectedItem
                    as CodeTableViewModel;

                if ( cvm != null ) {
                    this.CurrentCodeTable = cvm;
                    this.CurrentCodeGroup = null;
                    this.CurrentCode      = null;
                } else {
                    var gvm = this.selectedItem
                        as CodeGroupGridViewModel;

                    if ( gvm != null ) {
                        this.CurrentCodeTable = gvm.CodeTable;
                        this.CurrentCodeGroup = gvm;
                        this.CurrentCode      = null;
                    } else {
                        var vm = this.selectedItem 
                            as CodeGridViewModel;

                        // Any other object, null included, is stored as the selected item but
                        // keeps the previous table, group and code. SelectedItemChanged is still
                        // raised.
                        if ( vm != null ) {
                            this.CurrentCode      = vm;
                            this.CurrentCodeGroup = vm.CodeGroup;
                            // Assumes that a code always belongs to a group and a group always
                            // belongs to a table; a code without a group would throw here.
                            this.CurrentCodeTable = vm.CodeGroup.CodeTable;
                        }
                    }
                }

                // Raised only after all three current items are updated, so that handlers see a
                // consistent table, group and code.
                this.SelectedItemChanged(
                    this, EventArgs.Empty
                    );
            }
        } 

        /// <summary> 
        /// Determines whether a point code can be converted into a line or an area code. 
        /// </summary> 
        /// <param name="codeGridViewModel">The code grid view model.</param> 
        /// <returns><c>true</c> if the code can be converted, <c>false</c> otherwise.</returns> 
        public static bool CanConvertPointCodeToLineAreaCode( CodeGridViewModel codeGridViewModel ) {
            if ( codeGridViewModel == null ) {
                return false;
            }

            // Only point codes can be converted; line and area codes are rejected whatever their
            // stringable code is.
            if ( codeGridViewModel.CodeKind != CodeKind.Point ) {
                return false;
            }

            // A point code can be converted only when its stringable code is alphanumeric or
            // numeric. Any other stringable value yields false.
            if ( codeGridViewModel.StringableCode == StringableCode.Alphanumeric ) {
                return true;
            }

            return codeGridViewModel.StringableCode == StringableCode.Numeric;
        } 

        /// <summary> 
        /// Determines whether a point code can be converted into a line or an area code. 
        /// </summary> 
        /// <param name="codeGroupGridViewModel">The code group grid view model.</param> 
        /// <returns><c>true</c> if the code can be converted, <c>false</c> otherwise.</returns> 
        public static bool CanConvertPointCodeToLineAreaCode(CodeGroupGridViewModel codeGroupGridViewModel) {
            // A group can be converted when at least one of its codes can be. A group with no
            // codes yields false.
            return codeGroupGridViewModel != null 
                ? codeGroupGridViewModel.Codes.Any(CanConvertPointCodeToLineAreaCode) 
                : false;
        } 

        /// <summary> 
        /// Determines whether a line or an area code can be converted into a point code. 
        /// </summary> 
        /// <param name="codeGridViewModel">The code grid view model.</param> 
        /// <returns><c>true</c> if the code can be converted, <c>false</c> otherwise.</returns> 
        public static bool CanConvertLineAreaCodeToPointCode(CodeGridViewModel codeGridViewModel) {
            if (codeGridViewModel == null) {
                return false;
            }

            // Line and area codes can always be converted to a point code. Point codes and any
            // other kind cannot.
            if (codeGridViewModel.CodeKind == CodeKind.Line) {
                return true;
            }

            return codeGridViewModel.CodeKind == CodeKind.Area;
        }

        /// <summary> 
        /// Determines whether a line or an area code can be converted into a point code. 
        /// </summary> 
        /// <param name="codeGroupGridViewModel">The code group grid view model.</param> 
        /// <returns><c>true</c> if the code can be converted, <c>false</c> otherwise.</returns> 
        public static bool CanConvertLineAreaCodeToPointCode(CodeGroupGridViewModel codeGroupGridViewModel) {
            // A group can be converted when at least one of its codes is a line or area code. A
            // group with no codes yields false.
            return codeGroupGridViewModel != null 
                ? codeGroupGridViewModel.Codes.Any(CanConvertLineAreaCodeToPointCode) 
                : false;
        } 

        /// <summary>
        /// Raises the <see cref="BlockAttributeNamesChanged"/> event.
        /// </summary>
        public void RaiseBlockAttributeNamesChanged() {
            this.BlockAttributeNamesChanged( this, EventArgs.Empty );
        }

        /// <summary>
        /// Raises the <see cref="BlockNamesChanged"/> event.
        /// </summary>
        public void RaiseBlockNamesChanged() {
            this.BlockNamesChanged( this, EventArgs.Empty );
        }

        /// <summary>
        /// Raises the <see cref="CodeAttributeNamesChanged"/> event.
        /// </summary>
        public void RaiseCodeAttributeNamesChanged() {
            this.CodeAttributeNamesChanged( this, EventArgs.Empty );
        }

        /// <summary>
        /// Raises the <see cref="CodeClassificationChanged"/> event.
        /// </summary>
        public void RaiseCodeClassificationChanged() {
            this.CodeClassificationChanged( this, EventArgs.Empty );
        }

        /// <summary>
        /// Raises the <see cref="CodeGroupNamesChanged"/> event.
        /// </summary>
        public void RaiseCodeGroupNamesChanged() {
            this.CodeGroupNamesChanged( this, EventArgs.Empty );
        }

        /// <summary>
        /// Raises the <see cref="CodeNamesChanged"/> event.
        /// </summary>
        public void RaiseCodeNamesChanged() {
            this.CodeNamesChanged( this, EventArgs.Empty );
        }

        /// <summary>
        /// Raises the <see cref="LayerNamesChanged"/> event.
        /// </summary>
        public void RaiseLayerNamesChanged() {
            this.LayerNamesChanged( this, EventArgs.Empty );
        }

        /// <summary>
        /// Raises the <see cref="QuickCodesChanged"/> event.
        /// </summary>
        public void RaiseQuickCodesChanged() {
            this.QuickCodesChanged( this, EventArgs.Empty );
        }

        /// <summary>
        /// Raises the <see cref="SelectedRowChanged"/> event.
        /// </summary>
        public void RaiseSelectedRowChanged() {
            this.SelectedRowChanged( this, EventArgs.Empty );
        }
    }
}
