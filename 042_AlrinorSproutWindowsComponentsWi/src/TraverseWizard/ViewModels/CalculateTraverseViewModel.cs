/*
 * Hosts the calculation step of the traverse wizard by choosing a calculation screen that matches
 * the parent wizard's traverse adjustment method. The control getter builds these screens on
 * demand and keeps them in a dictionary keyed by method, so returning to a method reuses its
 * earlier instance. The page listens to each screen's property changes and reports itself finished
 * only when the current screen is valid. Activation loads the parent's information area and
 * refreshes all bindings, and deactivation deactivates the screen and clears that area.
 */
using Alrinor.Sprout.Dom.Tps.Applications;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.UserControls.Wizard;
using System.ComponentModel;
using System.Collections.Generic;

namespace Alrinor.Sprout.Windows.Components.Wizards.TraverseWizard.ViewModels

{
    public class CalculateTraverseViewModel : WizardPageViewModelBase
    {
        /// <summary>
        /// Keeps the wizard as parent, and the traverse data and adjustment method are read from it
        /// on each access.
        /// </summary>
        public CalculateTraverseViewModel(TraverseWizardViewModel traverseWizardViewModel)
        {
            parent = traverseWizardViewModel;

            DisplayName = Properties.Resources.Wizard_Traverse_CalculateTraverse;

            traverseWizardScreenDictionary = new Dictionary<TPSTraverseAdjustmentMethod, IWizardScreen>();
        }

        public IWizardScreen AdjustmentMethodCalculateControl
        {
            get
            {
                // Only re-create the view model if the traverse method has changed
                if (!traverseWizardScreenDictionary.TryGetValue(parent.CurrentAdjustmentMethod, out currentCalculateTraverseViewModel))
                {
                    // Compass, transit, freebodied and adjusted methods share the compass rule
                    // screen, but each gets its own cached instance under its own key. Any other
                    // method adds nothing, so the read-back below leaves the field null.
                    switch (parent.Traverse.AdjustmentMethod)
                    {
                        case TPSTraverseAdjustmentMethod.CompassRule:
                        case TPSTraverseAdjustmentMethod.TransitRule:
                        case TPSTraverseAdjustmentMethod.Freebodied:
                        case TPSTraverseAdjustmentMethod.Adjusted:
                            {
                                CompassRuleCalculateViewModel compassRuleCalculateViewModel = new CompassRuleCalculateViewModel(parent);

                                compassRuleCalculateViewModel.PropertyChanged += OnPropertyChanged;

                                traverseWizardScreenDictionary.Add(parent.Traverse.AdjustmentMethod, compassRuleCalculateViewModel);
                            }
                            break;

                        case TPSTraverseAdjustmentMethod.Helmert2D:
                            {
                                Helmert2DCalculateViewModel helmert2DCalculateViewModel = new Helmert2DCalculateViewModel(parent);

                                helmert2DCalculateViewModel.PropertyChanged += OnPropertyChanged;

                                traverseWizardScreenDictionary.Add(parent.Traverse.AdjustmentMethod, helmert2DCalculateViewModel);
                            }
                            break;
                    }

                    traverseWizardScreenDictionary.TryGetValue(parent.Traverse.AdjustmentMethod, out currentCalculateTraverseViewModel);
                }

                // Each read of this property activates the screen, so a binding refresh also
                // reactivates it.
                if (currentCalculateTraverseViewModel != null)
                {
                    currentCalculateTraverseViewModel.Activate();
                }
                
                return currentCalculateTraverseViewModel;
            }
        }

        public TPSTraverseAdjustmentMethod CurrentAdjustmentMethod 
        { 
            get 
            {
                return parent.Traverse.AdjustmentMethod;
            }
        }

        /// <summary>
        /// This is false until a screen has been built; after that it follows that screen's
        /// validity.
        /// </summary>
        public override bool PageFinished 
        { 
            get
            {
                if (currentCalculateTraverseViewModel != null)
                {
                    return currentCalculateTraverseViewModel.IsPageValid;
                }

                return false;
            }
        }

        public string TraverseId
        {
            get
            {
                return parent.TraverseApplication.TraverseId;
            }
        }

        public string TraverseTechnique
        {
            get
            {
                return parent.TraverseTechnique;
            }
        }

        protected override void OnActivate()
        {
            base.OnActivate();

            parent.LoadInformationArea();

            // An empty property name signals that every property changed, so all bindings re-read,
            // including the control getter.
            NotifyOfPropertyChange(string.Empty);
        }

        protected override void OnDeactivate(bool close)
        {
            // Reading the property runs its getter, which may create and activate a screen before
            // it is deactivated here.
            AdjustmentMethodCalculateControl?.Deactivate();

            parent.InformationArea.Clear();

            base.OnDeactivate(close);
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name is compared with a resource string, so the match depends on that
            // resource value.
            if (string.Equals(e.PropertyName, Properties.Resources.StringExportInformation))
            {
                // This makes the binding re-read the getter, which returns the cached screen and
                // activates it again.
                NotifyOfPropertyChange(() => AdjustmentMethodCalculateControl);
            }
        }

        private readonly TraverseWizardViewModel parent;

        // Dictionary to save one CalculateTraverseViewModel_xxxx per selected adjustment method.
        private readonly Dictionary<TPSTraverseAdjustmentMethod, IWizardScreen> traverseWizardScreenDictionary;

        // Saves the current adjustment method specific CalculateTraverseViewModel_xxxx.
        private IWizardScreen currentCalculateTraverseViewModel;
    }
}
