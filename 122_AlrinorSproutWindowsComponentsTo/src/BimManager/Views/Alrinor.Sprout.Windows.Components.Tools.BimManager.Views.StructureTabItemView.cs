/*
 * A user control whose layout is loaded from a XAML resource inside the component assembly.
 * InitializeComponent loads that resource once, and the loader calls Connect to hand over the
 * named tree list element.
 */
namespace Alrinor.Sprout.Windows.Components.Tools.BimManager.Views
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Telerik.Windows.Controls;

    public class StructureTabItemView : UserControl, IComponentConnector
    {
        internal RadTreeListView RadTreeListView;
        /// <summary>
        /// Set before loading so repeated InitializeComponent calls do nothing.
        /// </summary>
        private bool _contentLoaded;

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (!this._contentLoaded)
            {
                this._contentLoaded = true;
                Uri resourceLocator = new Uri("/Alrinor.Sprout.Windows.CTools;component/bimmanager/views/structuretabitemview.xaml", UriKind.Relative);
                Application.LoadComponent(this, resourceLocator);
            }
        }

        [DebuggerNonUserCode, GeneratedCode("PresentationBuildTasks", "4.0.0.0"), EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            // Id 1 is the tree list element; any other id only marks the content as loaded.
            if (connectionId == 1)
            {
                this.RadTreeListView = (RadTreeListView)target;
                return;
            }
            this._contentLoaded = true;
        }
    }
}
