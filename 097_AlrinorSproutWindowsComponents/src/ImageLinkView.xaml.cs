/*
 * Code-behind that wires the view's buttons to shared commands, then activates its view model as
 * soon as the control has loaded.
 */
using System.Windows.Controls;
using Caliburn.Micro;

namespace Alrinor.Sprout.Windows.Components
{
    public partial class ImageLinkView : UserControl
    {
        #region Member Variables
        private bool _isFirstContext;
        #endregion

        public ImageLinkView()
        {
            InitializeComponent();

            // The chained assignment gives both buttons the same Close command.
            OnCancel.Command = OnAssign.Command = ViewCommands.Close;
            Finalize.Command = ExecutableCommand.Instance;
            // The cast expects a DataContext that implements IActivate; any other DataContext
            // makes the Loaded handler throw.
            this.Loaded += delegate { ((IActivate)DataContext).Activate(); };
        }
    }
}
