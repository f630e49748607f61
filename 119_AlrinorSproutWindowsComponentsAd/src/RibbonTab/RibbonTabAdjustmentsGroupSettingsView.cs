using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using JetBrains.Annotations;

#nullable enable

namespace Alrinor.Sprout.Windows.Components.Adjustment.RibbonTab
{
    public class RibbonTabAdjustmentsGroupSettingsView : UserControl, IComponentConnector
    {
        private bool _contentLoaded;

        public RibbonTabAdjustmentsGroupSettingsView() => InitializeComponent();

        [UsedImplicitly]
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;

            var resourceLocater = new Uri("/KX.Geo.Reports.Adjustment;component/RibbonTab/RibbonTabAdjustmentsGroupSettingsView.xaml", UriKind.Relative);
            System.Windows.Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        void IComponentConnector.Connect(int connectionId, object target) => _contentLoaded = true;
    }
}
