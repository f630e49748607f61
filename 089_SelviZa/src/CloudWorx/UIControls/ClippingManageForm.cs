/*
 * Hosts a ClippingManageControl in a fixed-size window and passes it the clipping manager, factory
 * and change callback, then asks it to build its controls from them. Through ICuControl,
 * CloseControl drops the manager and callback before closing, and UpdateCwControl rebuilds the
 * controls from whatever model is already set. UpdateModel swaps the manager and callback at
 * runtime. Load and SizeChanged share the same arithmetic to keep the Close button centred
 * horizontally.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.UIControls
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public partial class ClippingManageForm : Form, ICuControl
    {
        public ClippingManageForm(ICwClippingManager clippingManager, ICwClippingFactory factory,
                                   ClippingManageControl.ClippingsChangeCB clippingsChangeCb)
        {
            // Must run first, because it creates clippingManageControl and the three assignments
            // below would otherwise hit a null field.
            InitializeComponent();
            clippingManageControl.CwClippingManager = clippingManager;
            clippingManageControl.CwClippingFactory = factory;
            clippingManageControl.ClippingChanges = clippingsChangeCb;
            // Runs after the manager, factory and callback are assigned, so the control reads the
            // new values.
            clippingManageControl.InitializeControls();
        }

        #region ICuControl Members

        public void CloseControl()
        {
            // The references are cleared before Close, so after closing the control holds neither
            // the manager nor the callback.
            clippingManageControl.CwClippingManager = null;
            clippingManageControl.ClippingChanges = null;
            Close();
        }

        public void UpdateCwControl()
        {
            // Rebuilds from the manager and callback the control already holds.
            clippingManageControl.InitializeControls();
        }

        #endregion ICuControl Members

        #region Private Member Functions

        private void button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion Private Member Functions

        /// <summary>
        /// The factory is left as it was given to the constructor; only the manager and callback
        /// are replaced.
        /// </summary>
        public void UpdateModel(ICwClippingManager clippingManager, ClippingManageControl.ClippingsChangeCB clippingsChangeCb)
        {
            clippingManageControl.CwClippingManager = clippingManager;
            clippingManageControl.ClippingChanges = clippingsChangeCb;
            clippingManageControl.InitializeControls();
        }

        private void ClippingManageForm_Load(object sender, EventArgs e)
        {
            Size ss = Size;
            // Uses the outer form Size and integer division; e.g. a Width of 600 and a 75-pixel
            // button give X = (600 - 75) / 2 = 262. Y stays at 3 inside the bottom split panel.
            button_Close.Location = new System.Drawing.Point((ss.Width - button_Close.Size.Width) / 2, 3);
        }

        private void ClippingManageForm_SizeChanged(object sender, EventArgs e)
        {
            Size ss = Size;
            // Same computation as on Load, so the button stays centred whenever the form is
            // resized.
            button_Close.Location = new System.Drawing.Point((ss.Width - button_Close.Size.Width) / 2, 3);
        }
    }
}
