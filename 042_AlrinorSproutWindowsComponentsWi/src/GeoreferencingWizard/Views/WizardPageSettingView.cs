namespace Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard.Views
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Alrinor.Sprout.Windows.Controls.Primitives;
    using Button = Alrinor.Sprout.Windows.Controls.Primitives.Button;

    /// <summary>
    /// Interaction logic for WizardPageSettingView.
    /// </summary>
    public class WizardPageSettingView : UserControl, IComponentConnector
    {
        /// <summary>
        /// Internal reference for AddGroundPoint control
        /// </summary>
        internal Button AddGroundPoint;

        /// <summary>
        /// Internal reference for AddGroundPoints control
        /// </summary>
        internal Button AddGroundPoints;

        /// <summary>
        /// Internal reference for RemoveGroundPoint control
        /// </summary>
        internal Button RemoveGroundPoint;

        /// <summary>
        /// Internal reference for RemoveGroundPoints control
        /// </summary>
        internal Button RemoveGroundPoints;

        private bool _contentLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPageSettingView"/> class.
        /// </summary>
        public WizardPageSettingView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            var resourceLocater = new Uri("/Alrinor.Sprout.Workflows.SetupWizard;component/View/WizardPageSettingView.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "4.0.0.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                case 1:
                    AddGroundPoint = (Button)target;
                    break;
                case 2:
                    AddGroundPoints = (Button)target;
                    break;
                case 3:
                    RemoveGroundPoint = (Button)target;
                    break;
                case 4:
                    RemoveGroundPoints = (Button)target;
                    break;
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
