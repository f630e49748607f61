using System;
using System.Collections.Generic;
using System.Windows;
using Alrinor.Sprout.Windows.Controls.Telerik.Properties;
using Telerik.Windows.Controls;

namespace Alrinor.Sprout.Windows.Controls.Telerik {
    using FileSystemTree;

    /// <summary>
    /// Base for dialog pickers; settings set before ShowDialog are passed to the control, and the
    /// selection read back after it closes.
    /// </summary>
    public abstract class FilePicker {
        #region Properties
        /// <summary>
        /// A positive caption to use for the default button on the file picker dialog, e.g. Open or Save
        /// </summary>
        public string ActionButtonText {
            get; set;
        }

        public string DialogHeader {
            get; set;
        } = Resources.FilePicker_DialogHeader;

        public IFileSystemTreeCustomizer FileSystemTreeCustomizer {
            get; set;
        }

        public List<ExtensionFilter> ExtensionFilters {
            get; 
        } = new List<ExtensionFilter>();

        // Uses InvariantCultureIgnoreCase
        protected Dictionary<string, string> Icons {
            // Keys are stored with exactly one leading dot, so ".pdf", "pdf" and "PDF" all reach
            // the same entry.
            get;
        } = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        public ExtensionFilter SelectedExtensionFilter {
            get; set;
        }

        public string SelectedFile {
            get; set;
        }

        public bool ShowHiddenFolders {
            get; set;
        }

        public RadWindow Window {
            get; protected set;
        }
        #endregion

        #region Member functions
        /// <summary>
        /// Adds custom icons for specific file types
        /// 
        /// Note: This adds an icon for the corresponding file type. 
        ///       If a file's file type already has an icon - either added by the control itself or via this function - the call will override that icon!
        /// <param name="extension">Either the extension including the point in the beginning (i.e. ".pdf") or only the last extension(i.e. "pdf"),unless it is a double extension like (".tar.gbz") 
        /// in which case the extension including the point in the beginning must be used (i.e. ".tar.gbz")</param>
        /// <param name="icon">A xaml (file) button to a path the file can be found, unless the file is been imbedded into the application in which case you need to follow a convention.
        /// 1)You need to set the path to the following (i.e inside the exe): "/AssemblyName;component/Resources/imageName.ext" e.i. "/Alrinor.Sprout.UIFramework;component/Resources/excel.png"
        /// 2)AssemblyName is the name of the current Assembly/DLL i.e "Alrinor.Sprout.UIFramework"
        /// 3)Resources is fixed and so Component is..  Component is the resource and must be named accordingly (or else the app won't recognise it) and you must add an image i.e excel.png
        /// 
        /// </param>
        public void AddIconForFileType(string extension, string icon) {
            if (extension == null) {
                throw new ArgumentNullException(nameof(extension));
            }

            // Trim off preceding dots and whitespaces, and ensure that there is exactly one leading dot.
            extension = "." + extension.TrimStart('.').Trim();
            // Checked after normalising the extension, so a null icon throws before the dictionary
            // is touched.
            if (icon == null) {
                throw new ArgumentNullException(nameof(icon));
            }
            // Indexer assignment, so a later call for the same extension replaces the earlier icon
            // instead of throwing.
            Icons[extension] = icon;
        }

        public abstract bool? ShowDialog(Window owner, IUserFeedbackResultProvider userFeedbackResultProvider);
        public abstract bool? ShowDialog(Window owner);

        /// <summary>
        /// Passed to the picker control as a callback, so its feedback reaches the same
        /// PreviewFeedback subscribers.
        /// </summary>
        internal void RaiseUserFeedback(UserFeedbackResult userFeedbackResult) {
            PreviewFeedback(this, userFeedbackResult.GetUserFeedbackEventArgs());
        }
        #endregion

        #region Events
        /// <summary>
        /// Starts with an empty handler, so raising it never needs a null check even with no
        /// subscribers.
        /// </summary>
        public event EventHandler<UserFeedbackEventArgs> PreviewFeedback = delegate { };
        #endregion
    }
}
