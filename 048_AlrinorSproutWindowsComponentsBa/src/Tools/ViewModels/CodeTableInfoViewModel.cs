using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.Backstage.Properties;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik.Behaviors;

namespace Alrinor.Sprout.Windows.Components.Backstage.Tools.ViewModels
{
    /// <summary>
    /// CodeTableInfoViewModel
    /// </summary>
    public sealed class CodeTableInfoViewModel : PropertyChangedBaseWithErrorInfo, IEditableObject, IAutoEditElement
    {
        private readonly IList<CodeTableInfoViewModel> list;
        private Dom.Coding.CodeTable codeTable;
        private DateTime createdDate;
        private string creatorName;
        private string creatorOrigin;
        private string description;
        private string descriptionOrigin;
        private string name;
        private string nameOrigin;

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeTableInfoViewModel"/> class.
        /// </summary>
        /// <param name="codeTable">The code table.</param>
        /// <param name="list">The list.</param>
        public CodeTableInfoViewModel(CodeTable codeTable, IList<CodeTableInfoViewModel> list)
        {
            // Both arguments are required: the table seeds the fields and the list is the set
            // searched for duplicate names.
            if (codeTable == null)
            {
                throw new ArgumentNullException("codeTable");
            }

            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            this.list = list;
            this.SetCodeTable(codeTable);
        }

        /// <summary>
        /// Occurs when begin editing.
        /// </summary>
        public event EventHandler BeginEditing;

        /// <summary>
        /// Occurs when changed.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Occurs when end editing.
        /// </summary>
        public event EventHandler EndEditing;

        /// <summary>
        /// Gets the code table.
        /// </summary>
        /// <value>
        /// The code table.
        /// </value>
        public CodeTable CodeTable
        {
            get
            {
                return this.codeTable;
            }
        }

        /// <summary>
        /// Gets the created date.
        /// </summary>
        /// <value>
        /// The created date.
        /// </value>
        public DateTime CreatedDate
        {
            get
            {
                return this.createdDate;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is editing.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is editing; otherwise, <c>false</c>.
        /// </value>
        public bool IsEditing { get; private set; }

        /// <summary>
        /// Gets or sets the name of the creator.
        /// </summary>
        /// <value>
        /// The name of the creator.
        /// </value>
        public string CreatorName
        {
            get
            {
                return this.creatorName;
            }

            set
            {
                if (!string.Equals(this.creatorName, value))
                {
                    this.creatorName = value;
                    this.NotifyOfPropertyChange("CreatorName");
                }
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description
        {
            get
            {
                return this.description;
            }

            set
            {
                if (this.description != value)
                {
                    this.description = value;
                    this.NotifyOfPropertyChange("Description");
                }
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                string error;
                var isEmpty = string.IsNullOrWhiteSpace(value);

                // Returning before validation means that setting the same value again never
                // re-checks it, even if another entry has since taken or freed that name.
                if (this.name == value)
                {
                    return;
                }

                if (isEmpty)
                {
                    error = Resources.Backstage_CodeManager_Error_ToolTip_NameExistsOrIsEmpty;
                }
                else
                {
                    // A name clashes when another entry in the same list has the same text after
                    // trimming both sides, compared case-sensitively. For example, " Roads"
                    // clashes with "Roads " but not with "roads". The item itself is skipped so it
                    // never clashes with its own name.
                    if (this.list.Any(i => i != this && i.Name.Trim().Equals(value.Trim())))
                    {
                        error = Resources.Backstage_CodeManager_Error_ToolTip_NameExistsOrIsEmpty;
                    }
                    else
                    {
                        error = string.Empty;
                    }
                }

                // The value is stored and announced even when it is invalid, so the grid keeps
                // showing what the user typed while the error marks it. An empty error string
                // clears an earlier error.
                this.SetError("Name", error);
                this.name = value;
                this.NotifyOfPropertyChange("Name");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [start edit on first column on load].
        /// </summary>
        /// <value>
        /// <c>true</c> if [start edit on first column on load]; otherwise, <c>false</c>.
        /// </value>
        public bool StartEditOnFirstColumnOnLoad { get; set; }

        /// <summary>
        /// Begins an edit on an object.
        /// </summary>
        public void BeginEdit()
        {
            // A repeated BeginEdit during an edit returns here, so the snapshot from the first
            // call is kept and BeginEditing is raised once per edit.
            if (this.IsEditing)
            {
                return;
            }

            this.IsEditing = true;
            this.creatorOrigin = this.creatorName;
            this.nameOrigin = this.name;
            this.descriptionOrigin = this.description;

            var handler = this.BeginEditing;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Discards changes since the last <see cref="M:System.ComponentModel.IEditableObject.BeginEdit"/> call.
        /// </summary>
        public void CancelEdit()
        {
            // Restores the snapshot taken in BeginEdit by writing the fields directly, then clears
            // any name error set during the edit and refreshes all properties.
            this.IsEditing = false;
            this.creatorName = this.creatorOrigin;
            this.description = this.descriptionOrigin;
            this.name = this.nameOrigin;
            this.SetError("Name", string.Empty);
            this.Refresh();

            var handler = this.EndEditing;
            if (handler == null)
            {
                return;
            }

            handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Commits this instance.
        /// </summary>
        public void Commit()
        {
            // Commit copies the edited fields into the domain table. A read-only table is replaced
            // by its clone first, so after this call CodeTable may return a different instance
            // from the one passed in.
            this.codeTable = this.codeTable.CloneIfReadOnly();

            // A table without a creator gets a new Contact here, so the creator name entered in
            // the editor is kept on commit.
            if (this.codeTable.Creator == null)
            {
                this.codeTable.Creator = new Contact();
            }

            this.codeTable.Creator.Name = this.creatorName;
            this.codeTable.Description = this.description;
            this.codeTable.Name = this.name;
        }

        /// <summary>
        /// Ends the edit.
        /// </summary>
        public void EndEdit()
        {
            // EndEdit leaves the domain table untouched; the edited values reach it only through
            // Commit.
            this.IsEditing = false;

            var handler = this.EndEditing;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }

            // Changed is raised after EndEditing and on every EndEdit, even when no field differs
            // from the snapshot. CancelEdit never raises it.
            var justEdited = this.Changed;
            if (justEdited != null)
            {
                justEdited(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Updates the code table.
        /// </summary>
        /// <param name="newCodeTable">The new code table.</param>
        public void UpdateCodeTable(CodeTable newCodeTable)
        {
            this.SetCodeTable(newCodeTable);
            this.Refresh();
        }

        /// <summary>
        /// Loads the editable fields straight into the backing fields, so no change notification or
        /// name validation runs. The caller raises notifications where needed, as UpdateCodeTable
        /// does through Refresh.
        /// </summary>
        private void SetCodeTable(CodeTable newCodeTable)
        {
            this.codeTable = newCodeTable;
            this.name = newCodeTable.Name;
            this.description = newCodeTable.Description;
            // A table without a creator shows an empty creator name rather than null.
            this.creatorName = newCodeTable.Creator != null ? newCodeTable.Creator.Name : string.Empty;
            this.createdDate = newCodeTable.Created;
        }
    }
}
