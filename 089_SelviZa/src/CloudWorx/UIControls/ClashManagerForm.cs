/*
 * Dialog window that fills its client area with a ClashManagerControl. The constructor gives the
 * control its project and actions before InitializeControls. A close through CloseControl or by
 * the user raises FormClosing, which notifies the action through the control's Close.
 */
using System.Reflection;
using System.Windows.Forms;
using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.UIControls
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public partial class ClashManagerForm : Form, ICuControl
    {
        public ClashManagerForm(ICwProject project, ICuClashManagerAction action)
        {
            InitializeComponent();
            clashManagerControl1.CwProject = project;
            clashManagerControl1.Actions = action;
            clashManagerControl1.InitializeControls();
        }

        public void CloseControl()
        {
            Close();
        }

        public void UpdateCwControl()
        {
        }

        private void ClashManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            clashManagerControl1.Close();
        }
    }
}
