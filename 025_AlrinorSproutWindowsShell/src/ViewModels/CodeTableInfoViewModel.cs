using System;
using System.Collections.Generic;
using System.ComponentModel;
using Caliburn.Micro;
using Alrinor.Sprout.Dom.Coding;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Windows.Controls.Behaviors;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    /// <summary>
    /// View model for <see cref="CodeTableInfoView"/>
    /// </summary>
    public sealed class CodeTableInfoViewModel : PropertyChangedBaseWithErrorInfo, IEditableObject, IAutoEditElement
    {
        #region Fields

        private readonly ICodeTable codeTable;
        private readonly DateTime createdDate;
        private readonly IList<CodeTableInfoViewModel> parentList;

        private string currentName;
        private string currentDescription;
        private string currentCreatorName;
        private string currentDate;
        private bool startEditOnFirstColumnOnLoad;
        private string time;
        private string dateToDisplay;

        private EventHandler beginEditingHandler;
        private EventHandler endEditingHandler;
        private EventHandler changedHandler;
        private bool isEditing;

        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="CodeTableInfoViewModel"/> class.
        /// </summary>
        /// <param name="codeTable">The code table to view.</param>
        /// <param name="list">The list where this code table resides.</param>
        public CodeTableInfoViewModel(ICodeTable codeTable, IList<CodeTableInfoViewModel> list)
        {
            // The code table must not be null, because every field below is read from it.
            Prevent.ArgumentNull(codeTable, "ICodeTable");

            this.codeTable = codeTable;
            // The list is stored as given, with no null check, unlike the code table.
            parentList = list;

            currentCreatorName = codeTable.CreatorName;
            currentDescription = codeTable.Description;
            currentName = codeTable.Name;
            // This is a string in the current culture's short date format, so it drops the time of
            // day. The full value is kept in createdDate.
            currentDate = codeTable.CreatedDate.ToShortDateString();

            // Keeps the untruncated DateTime, which CreatedDate exposes; the string fields only
            // hold formatted parts of it.
            createdDate = codeTable.CreatedDate;
            StartEditOnFirstColumnOnLoad = false;
            // The time is formatted separately because ToShortDateString leaves it out. For
            // example, one created date yields both a date string and a time string such as 14:05.
            time = codeTable.CreatedDate.ToShortTimeString();
            // This has the same formatted value as currentDate, but is kept in its own field apart
            // from the editable copy.
            dateToDisplay = codeTable.CreatedDate.ToShortDateString();
        }

        #endregion

        #region Events

        /// <summary>
        /// Field changed handler.
        /// </summary>
        public event EventHandler Changed
        {
            // Explicit add and remove store handlers in private delegate fields, so this class can
            // invoke them directly.
            add { changedHandler += value; }
            remove { changedHandler -= value; }
        }

        /// <summary>
        /// Begin editing handler.
        /// </summary>
        public event EventHandler BeginEditing
        {
            add { beginEditingHandler += value; }
            remove { beginEditingHandler -= value; }
        }

        /// <summary>
        /// End editing handler.
        /// </summary>
        public event EventHandler EndEditing
        {
            add { endEditingHandler += value; }
            remove { endEditingHandler -= value; }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the code table.
        /// </summary>
        public CodeTable CodeTable
        {
            // The 'as' cast yields null when the wrapped ICodeTable is not a CodeTable, so callers
            // must allow for null.
            get { return codeTable as CodeTable; }
        }

        /// <summary>
        /// Gets the created date.
        /// </summary>
        public DateTime CreatedDate
        {
            get { return createdDate; }
        }

        /// <summary>
        /// Gets or sets the creator name.
        /// </summary>
        public string CreatorName
        {
            get { return currentCreatorName; }
            set
            {
                // Assigning an equal string does nothing, so rebinding the same text neither
                // commits nor raises a notification.
                if (currentCreatorName != value)
                {
                    currentCreatorName = value;
                    // Each changed field is committed at once, one property at a time, rather than
                    // waiting for EndEdit.
                    CommitAndNotifyProperty(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the description of this instance.
        /// </summary>
        public string Description
        {
            get { return currentDescription; }
            set
            {
                if (currentDescription != value)
                {
                    currentDescription = value;
                    CommitAndNotifyProperty(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get { return currentName; }
            set
            {
                if (currentName != value)
                {
                    currentName = value;
                    CommitAndNotifyProperty(value);
                }
            }
        }

        /// <summary>
        /// Gets or sets the start edit on first column on load.
        /// </summary>
        /// <value>
        /// The start edit on first column on load.
        /// </value>
        public Boolean StartEditOnFirstColumnOnLoad
        {
            get { return startEditOnFirstColumnOnLoad; }
            set { startEditOnFirstColumnOnLoad = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Begins the edit.
        /// </summary>
        public void BeginEdit()
        {
        }

        /// <summary>
        /// Cancels the edit.
        /// </summary>
        public void CancelEdit()
        {
        }

        /// <summary>
        /// Commits this instance.
        /// </summary>
        public void Commit()
        {
        }

        /// <summary>
        /// Ends the edit.
        /// </summary>
        public void EndEdit()
        {
        }
        #endregion
    }
}
