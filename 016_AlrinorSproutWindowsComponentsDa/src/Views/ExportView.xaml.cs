using System.CodeDom.Compiler;
using System;
using System.ComponentModel;
using System.Diagnostics;
using Caliburn.Micro;
using Alrinor.Sprout.Windows.Components.Data.ViewModels;
using Alrinor.Sprout.Windows.Controls.Telerik;
using Alrinor.Sprout.Windows.Controls.Telerik.FileSystemTree;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Alrinor.Sprout.Math;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;


namespace Alrinor.Sprout.Windows.Components.Data.Views
{
    /// <summary>
    /// Interaction logic for ExportView.xaml
    /// </summary>
    public class ExportView : UserControl, IComponentConnector
    {
        private readonly double rightColumnMinGridLength;
        private object oldVm;
        private GridLength rightColumnGridLength;

        internal ColumnDefinition RightColumnDefinition;
        internal FileSystemTree fileSystemTree;
        internal ContentControl contentControl;
        internal Grid fileGrid;
        internal RadGridView filesGrid;
        internal ContentControl OptionSettingsPlaceHolder;
        internal TextBox fileNameTextBox;
        internal RadComboBox Exporter;
        internal Alrinor.Sprout.Windows.Controls.Primitives.Button ExportFile;
        internal Alrinor.Sprout.Windows.Controls.Primitives.Button Cancel;
        private bool _contentLoaded;

        public ExportView()
        {
            InitializeComponent();

            Loaded += ExportViewLoaded;
            var navigator = new DataDialogKeyboardNavigator(this, filesGrid);
            Unloaded += (e, a) => navigator.Dispose();

            rightColumnGridLength = RightColumnDefinition.Width;
            rightColumnMinGridLength = RightColumnDefinition.MinWidth;
        }

        private void ExportViewLoaded(object sender, RoutedEventArgs e)
        {
            fileNameTextBox.Focus();
        }

        private void FilesGrid_OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var depObj = e.OriginalSource as FrameworkElement;
            GridViewRow row = depObj == null ? null : depObj.ParentOfType<GridViewRow>();

            if (row != null)
                ((ExportViewModel)this.DataContext).OnDoubleClick(row.DataContext);
        }

        private void FileSystemTree_OnCurrentSpecialNodeChanged(object sender, EventArgs e)
        {
            var newSpecialNode = (IDirectoryTreeSpecialNode)fileSystemTree.CurrentSpecialNode;

            var exportViewModel = DataContext as ExportViewModel ?? Caliburn.Micro.View.GetModel(this) as ExportViewModel;

            if (exportViewModel == null)
                return;

            object content = null;
            if (newSpecialNode != null)
                content = newSpecialNode.GroupView;

            if (content != null)
            {
                fileGrid.Visibility = Visibility.Collapsed;
                contentControl.Visibility = Visibility.Visible;
                contentControl.Content = newSpecialNode.GroupView;

                Caliburn.Micro.View.SetModel(newSpecialNode.GroupView, newSpecialNode.GroupViewModel);
                var activatingDataContext = newSpecialNode.GroupViewModel as IActivate;

                activatingDataContext?.Activate();

                oldVm = activatingDataContext;

                exportViewModel.CurrentSpecialExportDestination = newSpecialNode.GroupViewModel as ISpecialExportDestination;

                if (!exportViewModel.CanShowOptions)
                {
                    GridLength width = RightColumnDefinition.Width;

                    if (!MathPrecision.AlmostZero(width.Value))
                    {
                        rightColumnGridLength = RightColumnDefinition.Width;
                        RightColumnDefinition.Width = new GridLength(0);
                        RightColumnDefinition.MinWidth = 0d;
                        return;
                    }
                }
            }
            else
            {
                fileGrid.Visibility = Visibility.Visible;
                contentControl.Visibility = Visibility.Collapsed;

                if (oldVm != null)
                {
                    if (oldVm is IDeactivate deactivatingDataContext)
                    {
                        deactivatingDataContext.Deactivate(true);
                    }
                    oldVm = null;
                }

                exportViewModel.CurrentSpecialExportDestination = null;
            }

            if (!exportViewModel.CanShowOptions)
                return;

            GridLength currentWidth = RightColumnDefinition.Width;

            if (MathPrecision.AlmostZero(currentWidth.Value))
            {
                RightColumnDefinition.Width = rightColumnGridLength;
                RightColumnDefinition.MinWidth = rightColumnMinGridLength;
            }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
                return;
            
            _contentLoaded = true;
            
            var resourceLocater = new Uri("/Sprout.Windows.Components.Data;component/views/exportview.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        internal Delegate _CreateDelegate(System.Type delegateType, string handler) => Delegate.CreateDelegate(delegateType, this, handler);

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    RightColumnDefinition = (ColumnDefinition)target;
                    break;
                case 2:
                    fileSystemTree = (FileSystemTree) target;
                    fileSystemTree.CurrentSpecialNodeChanged += FileSystemTree_OnCurrentSpecialNodeChanged;
                    break;
                case 3:
                    contentControl = (ContentControl) target;
                    break;
                case 4:
                    fileGrid = (Grid) target;
                    break;
                case 5:
                    filesGrid = (RadGridView) target;
                    filesGrid.MouseDoubleClick += FilesGrid_OnMouseDoubleClick;
                    break;
                case 6:
                    OptionSettingsPlaceHolder = (ContentControl) target;
                    break;
                case 7:
                    fileNameTextBox = (TextBox) target;
                    break;
                case 8:
                    Exporter = (RadComboBox) target;
                    break;
                case 9:
                    ExportFile = (Alrinor.Sprout.Windows.Controls.Primitives.Button) target;
                    break;
                case 10:
                    Cancel = (Alrinor.Sprout.Windows.Controls.Primitives.Button) target;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
