using System;
using System.Collections.Generic;
using System.Windows.Input;

using Caliburn.Micro;

using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.Windows.Components.Coding.ViewModels;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Tools.CodeManager
{
    /// <summary>
    /// Abstract class used as a base for the different code manager tabs.
    /// </summary>
    public abstract class CodeManagerTabViewModel : Screen, IValidationRuleProvider
    {
        private bool autoExpandGroups;
        private readonly CodeManagerContext context;
        private ICommand deleteCommand;
        private bool isGroupingEnabled;
        private string imageKey;

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeManagerTabViewModel"/> class.
        /// </summary>
        /// <param name="context">The code manager context.</param>
        protected CodeManagerTabViewModel(CodeManagerContext context)
        {
            // Every tab reads its document context through this reference, so a missing context
            // fails here at construction rather than later on first use.
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            this.context = context;
            // Starts from an empty string rather than null, so bindings on the display image key
            // always have a value.
            this.DisplayImageKey = string.Empty;
            // Both grouping flags start on, so a tab shows groups expanded until a subclass or the
            // user changes them.
            this.autoExpandGroups = true;
            this.isGroupingEnabled = true;
        }

        /// <summary>
        /// Gets or sets a value indicating whether auto expand groups is enabled.
        /// </summary>
        public virtual bool AutoExpandGroups
        {
            get
            {
                return this.autoExpandGroups;
            }

            set
            {
                this.autoExpandGroups = value;
                // Raised after the field is written so bindings read the new value; an override
                // must keep raising this, or the view stays stale.
                this.NotifyOfPropertyChange("AutoExpandGroups");
            }
        }

        /// <summary>
        /// Gets a value indicating whether convert line/area codes to point code is available.
        /// </summary>
        public virtual bool CanConvertLineAreaCodeToPointCode => false;

        /// <summary>
        /// Gets a value indicating whether convert point codes to line/area code is available.
        /// </summary>
        public virtual bool CanConvertPointCodeToLineAreaCode => false;

        /// <summary>
        /// Gets a value indicating whether can delete.
        /// </summary>
        public abstract bool CanDelete { get; }

        /// <summary>
        /// Gets a value indicating whether can show groups is available.
        /// </summary>
        public virtual bool CanShowGroups => false;

        /// <summary>
        /// Gets the code manager context.
        /// </summary>
        public CodeManagerContext Context => this.context;

        /// <summary>
        /// Gets the delete command.
        /// </summary>
        public ICommand DeleteCommand
        {
            get
            {
                // Built lazily once and then reused, so every binding shares a single command
                // instance.
                if (this.deleteCommand == null)
                {
                    // CanDelete is read only when the command is queried; because nothing here
                    // raises CanExecuteChanged, a change in CanDelete shows up only when WPF
                    // requeries the command.
                    DelegateCommand command = new DelegateCommand(_ => this.DeleteSelectedItems(), _ => this.CanDelete);
                    this.deleteCommand = command;
                }

                return this.deleteCommand;
            }
        }

        /// <summary>
        /// Gets the document context.
        /// </summary>
        public IDocumentContext DocumentContext => this.Context.DocumentContext;

        /// <summary>
        /// Gets the grouping tooltip.
        /// </summary>
        public virtual string GroupingTooltip => null;

        /// <summary>
        /// Gets the groups.
        /// </summary>
        public virtual IList<string> Groups => null;

        /// <summary>
        /// Gets or sets the image key.
        /// </summary>
        public string ImageKey
        {
            get
            {
                return this.imageKey;
            }
            protected set
            {
                this.imageKey = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is grouping enabled.
        /// </summary>
        public virtual bool IsGroupingEnabled
        {
            get
            {
                return this.isGroupingEnabled;
            }
            set
            {
                this.isGroupingEnabled = value;
                this.NotifyOfPropertyChange("IsGroupingEnabled");
                // The tooltip is raised as well because an override of GroupingTooltip may depend
                // on the grouping state; without it the tooltip would lag behind the toggle.
                this.NotifyOfPropertyChange("GroupingTooltip");
            }
        }

        /// <summary>
        /// Command to convert code to point code.
        /// </summary>
        public virtual void ConvertLineAreaCodeToPointCode()
        {
        }

        /// <summary>
        /// Command to convert point code to code.
        /// </summary>
        public virtual void ConvertPointCodeToLineAreaCode()
        {
        }

        /// <summary>
        /// Copies the selected rows to the down level clipboard.
        /// </summary>
        /// <param name="deleteInSource">Delete origin rows</param>
        public abstract void CopyRowsToClipboard(bool deleteInSource);

        /// <summary>
        /// Delete the selected items.
        /// </summary>
        public abstract void DeleteSelectedItems();

        /// <summary>
        /// Gets the validation rules.
        /// </summary>
        /// <returns>Returns a ValidationRuleContainer.</returns>
        public virtual IEnumerable<ValidationRuleContainer> GetValidationRules()
        {
            // By default a tab supplies no rules, so it yields an empty sequence and never returns
            // null.
            yield break;
        }

        /// <summary>
        /// Paste clipboard data.
        /// </summary>
        public abstract void InsertRowFromClipboard();

        /// <summary>
        /// Toggles the grouping.
        /// </summary>
        public void ToggleGrouping()
        {
            // Goes through the property rather than the field so that both change notifications
            // fire and any override runs.
            this.IsGroupingEnabled = !this.isGroupingEnabled;
        }
    }
}
