namespace Alrinor.Sprout.Windows.Components.Wizards.GeoreferencingWizard.Views
{
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;

    /// <summary>
    /// Interaction logic for WizardPageCalculationView.
    /// </summary>
    public class WizardPageCalculationView : UserControl, IComponentConnector
    {
        private bool _contentLoaded;

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardPageCalculationView"/> class.
        /// </summary>
        public WizardPageCalculationView()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded)
            {
                return;
            }

            _contentLoaded = true;
            var resourceLocater = new Uri("/Alrinor.Sprout.Workflows.SetupWizard;component/View/WizardPageCalculationView.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal Delegate _CreateDelegate(Type delegateType, string handler) => Delegate.CreateDelegate(delegateType, this, handler);

        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [DebuggerNonUserCode]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            switch (connectionId)
            {
                default:
                    _contentLoaded = true;
                    break;
            }
        }
    }
}
