/*
 * Dialog with OK and Cancel around a ColorMapEditControl; the constructor loads the given factory
 * and mapping into it and shows a message if either is null, but the form is still built.
 * ColorMapping hands back whatever the control's getter builds.
 */
using System.Windows.Forms;
using System.Reflection;

using SelviZa.CloudWorx.Interface;

namespace SelviZa.CloudWorx.UIControls
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public partial class ColorMapEditForm : Form
    {
        public ColorMapEditForm(ICwColorMappingFactory factory, ICwColorMapping colorMapping,
                                double maxActual, double minActual)
        {
            InitializeComponent();

            if (!colorMapEditControl1.InitializeColormapEditControl(factory, colorMapping,
                                                                    maxActual, minActual))
            {
                MessageBox.Show("Failed to Initialize ColormapEditControl");
            }
        }

        /// <summary>
        /// Each read asks the factory for a new mapping from the current widget values, or returns
        /// null while no factory is set.
        /// </summary>
        public ICwColorMapping ColorMapping
        {
            get { return colorMapEditControl1.ColorMapping; }
        }

    }
}
