/*
 * Code-behind for a ribbon group control that only builds its XAML-defined layout when
 * constructed; Dispose has no body, so disposing an instance releases nothing.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Interactivity.Events;

namespace Alrinor.Sprout.Windows.Pcl.RibbonTab
{
    public partial class RibbonTabScanningGroupEditView : UserControl, IDisposable
    {
        private bool isInitialized = false;
        private bool isIdle = true;

        public RibbonTabScanningGroupEditView()
        {
            // Loads the controls declared in the paired XAML file.
            InitializeComponent();
        }

        #region IDisposable Members

        public void Dispose()
        {
        }

        #endregion
    }
}
