/*
 * Lets the user pick a directory from a file system tree or an optional text box and confirm it
 * with an OK button. The constructor fixes the options, and OnApplyTemplate then finds the
 * template parts, pushes the options into the tree and wires the events. Each path change from the
 * tree, or from the text box while it has focus, goes to CheckPath. CheckPath may disable OK at
 * once and later sets it from a background existence check, but only if that path is still
 * current. Clicking OK settles SelectedPath and raises OkButtonClicked.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree;

using NLog;

using Application = System.Windows.Application;

namespace Alrinor.Sprout.Windows.Controls.Telerik
{
    internal class FolderPickerControl : Control
    {
        /// <summary>
        /// Chains to the four-argument constructor, so hidden folders and UNC paths stay allowed by
        /// default.
        /// </summary>
        public FolderPickerControl()
            : this(null, false)
        {
        }


        public FolderPickerControl(string selectedPath)
            : this(selectedPath, false)
        {
        }


        public FolderPickerControl(bool hideLibraryGroup)
            : this(null, hideLibraryGroup)
        {
        }

        /// <summary>
        /// Starts with an empty handler so raising the event needs no null check.
        /// </summary>
        public event EventHandler OkButtonClicked = (sender, e) => { };

        public FolderPickerControl(string selectedPath, bool hideLibraryGroup, bool showHiddenFolders = true, bool allowUncPaths = true)
        {
            SelectedPath = selectedPath;
            HideLibraryGroup = hideLibraryGroup;
            ShowHiddenFolders = showHiddenFolders;
            AllowUncPaths = allowUncPaths;
        }

        public bool AllowUncPaths { get; }

        public bool HideLibraryGroup { get; }

        public bool ShowHiddenFolders { get; }

        public string SelectedPath { get; private set; }

        public Control SpecialAreaControl
        {
            get { return (Control)GetValue(SpecialAreaControlProperty); }
            set { SetValue(SpecialAreaControlProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            fileTree = (FileSystemTree.FileSystemTree)GetTemplateChild("PART_FilesystemTree");
            okButton = (ButtonBase)GetTemplateChild("Part_Button_Ok");
            textBox = (TextBox)GetTemplateChild("PART_Textbox");

            // The tree and OK button are required parts; the text box is optional and is only
            // hooked when present.
            if (fileTree == null || okButton == null)
            {
                throw new InvalidOperationException();
            }

            fileTree.Loaded += OnFileTreeLoaded;
            // Watches the tree's SelectedPath dependency property so that each tree selection
            // reaches OnSelectedPathChanged.
            DependencyPropertyDescriptor.FromProperty(FileSystemTree.FileSystemTree.SelectedPathProperty, typeof(FileSystemTree.FileSystemTree))
                                        .AddValueChanged(fileTree, OnSelectedPathChanged);

            fileTree.HideLibraryGroup = HideLibraryGroup;
            fileTree.ShowHiddenFolders = ShowHiddenFolders;
            okButton.Click += OnOkButtonClick;
            if (textBox != null)
            {
                textBox.TextChanged += OnTextboxTextChanged;
            }
            base.OnApplyTemplate();
        }


        protected static readonly Logger Log = LogManager.GetCurrentClassLogger();
        public static readonly DependencyProperty SpecialAreaControlProperty =
            DependencyProperty.Register("SpecialAreaControl", typeof(Control), typeof(FolderPickerControl), new PropertyMetadata(null, OnSpecialAreaControlPropertyChanged));
        private FileSystemTree.FileSystemTree fileTree;
        private ButtonBase okButton;
        /// <summary>
        /// Holds the last path passed to CheckPath; only its first character is compared with the
        /// next path.
        /// </summary>
        private string oldPath;
        private TextBox textBox;


        private static void OnSpecialAreaControlPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }


        static FolderPickerControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(FolderPickerControl), new FrameworkPropertyMetadata(typeof(FolderPickerControl)));
        }

        private void CheckPath(string newPath)
        {
            // Going from C:\a to D:\b, or to or from an empty path, disables OK; going from C:\a
            // to C:\ab leaves OK as it is until the background check answers.
            if (string.IsNullOrEmpty(oldPath) || string.IsNullOrEmpty(newPath) || oldPath[0] != newPath[0])
            {
                okButton.IsEnabled = false;
            }

            oldPath = newPath;

            if (string.IsNullOrEmpty(newPath))
            {
                return;
            }

            // When UNC paths are disallowed, a path the tree deems not well formatted gets no
            // existence check, so OK keeps its current state.
            if (!AllowUncPaths)
            {
                if (!FileSystemTree.FileSystemTree.IsWellformatedPath(newPath))
                {
                    return;
                }
            }

            // Directory.Exists runs off the UI thread, and any exception counts as not existing.
            Task.Factory.StartNew(() =>
                {
                    bool exits;
                    try
                    {
                        exits = Directory.Exists(newPath);
                    }
                    catch (Exception)
                    {
                        exits = false;
                    }

                    Application.Current.InvokeOnOwnerAsync(() =>
                        {
                            // Compares against the live selection so that a slow check for an
                            // older path cannot overwrite the result for a newer one.
                            var selectedPath = textBox != null && textBox.IsFocused ? textBox.Text : fileTree.SelectedPath;
                            if (newPath == selectedPath)
                            {
                                okButton.IsEnabled = exits;
                            }
                        });
                });
        }

        private void OnFileTreeLoaded(object sender, RoutedEventArgs e)
        {
            // Pushes the constructor's path into the tree once the tree is loaded; if that changes
            // the tree's path, the property watcher runs CheckPath.
            Application.Current.InvokeOnOwnerAsync(() => { fileTree.SelectedPath = SelectedPath; });
        }

        private void OnOkButtonClick(object sender, RoutedEventArgs e)
        {
            // The tree path is the default. A focused, non-empty text box naming an existing
            // directory overrides it, and an error from that check is logged while the tree path
            // is kept.
            SelectedPath = fileTree.SelectedPath;

            if (textBox != null && textBox.IsFocused && !string.IsNullOrEmpty(textBox.Text))
            {
                try
                {
                    if (Directory.Exists(textBox.Text))
                    {
                        SelectedPath = textBox.Text;
                    }
                }
                catch (Exception exception)
                {
                    Log.Warn(exception);
                }
            }

            OkButtonClicked(this, EventArgs.Empty);
        }

        private void OnSelectedPathChanged(object sender, EventArgs e)
        {
            // While the user types, the text box drives validation, so tree changes are ignored.
            if (textBox != null && textBox.IsFocused)
            {
                return;
            }

            CheckPath(fileTree.SelectedPath);
        }

        private void OnTextboxTextChanged(object sender, TextChangedEventArgs e)
        {
            // Only typing counts; text set while the box lacks focus triggers no check.
            if (textBox.IsFocused)
            {
                CheckPath(textBox.Text);
            }
        }
    }
}
