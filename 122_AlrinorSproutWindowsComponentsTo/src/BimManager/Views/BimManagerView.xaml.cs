/*
 * Code-behind for the BIM manager view. Its constructor only calls InitializeComponent, which
 * loads the control's content defined in markup.
 */
using System.Windows;
using System.Windows.Controls;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
// (namespace in no part) using Alrinor.Sprout.Utility.Logging;
using Alrinor.Sprout.Windows.Components;

namespace Alrinor.Sprout.Windows.Components.Tools.BimManager.Views
{
    public partial class BimManagerView : UserControl
    {
        public BimManagerView()
        {
            this.InitializeComponent();
        }
    }
}
