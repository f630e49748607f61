/*
 * A tool screen that lets the user pick a scan-reduction method from an enum list and run it on
 * the scans selected in the active project's document context. Each method kind gets a wrapper
 * view model, built on first use and cached per project, and the selected enum item decides which
 * one becomes ReducingMethod. Selection changes in the document context clear a cached count of
 * affected scans, and the single validation rule blocks a run while that count is zero. OnActivate
 * resolves the context manager before subscribing to project events, so the project handlers can
 * rely on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Caliburn.Micro;
using Alrinor.Sprout.ComponentModel;
using Alrinor.Sprout.ComponentModel.Validation;
using Alrinor.Sprout.ComponentModel.ViewModels;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Dom.Scanning;
using Alrinor.Sprout.Extensions;
using Alrinor.Sprout.Utility;
using Alrinor.Sprout.Windows.Components.Contracts;
using Alrinor.Sprout.Windows.Components.Contracts.CommandParameters;
using Alrinor.Sprout.Windows.Components.Scanning.Properties;
using Alrinor.Sprout.Workspace.Project;
using Res = Alrinor.Sprout.Windows.Components.Properties.Resources;
using static System.String;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Scanning.ReduceScans.ViewModels
{
    using Resources = Alrinor.Sprout.Windows.Components.Scanning.Properties.Resources;
	public class ReduceScansToolViewModel : ValidatingScreen, IValidationRuleProvider, IHandle<ProjectPostActivatedEventArgs>, IHandle<ProjectDeactivatingEventArgs>
	{
		private readonly FastLazy<EnumViewModel> methodsViewModel;
		private IDocumentContext documentContext;
		private IDocumentContextManager documentContextManager;
		/// <summary>
		/// Cache of wrappers keyed by method kind. It is cleared on project activation and
		/// deactivation, so each kind gets a fresh wrapper for each project.
		/// </summary>
		private Dictionary<ReduceScanMethodKind, MethodWrapperBaseViewModel> methodViewModels;
		private MethodWrapperBaseViewModel reducingMethodViewModel;
		/// <summary>
		/// Null marks the count as stale. The getter recomputes it on the next read.
		/// </summary>
		private int? selectedReduceScanItemsCount;

		public ReduceScansToolViewModel()
		{
            DisplayName = Resources.ReduceScansWindow_Title;
            DisplayImageKey = "{vm:ImageKeyForViewName Name=Resources/ResourceWindowBaseDocument}";
            methodViewModels = new Dictionary<ReduceScanMethodKind, MethodWrapperBaseViewModel>();
			// The list starts at ByPercentage, hides Undefined through the second delegate, and
			// gives each real kind its tooltip. The hidden Undefined matters because
			// CreateOrGetReduceScansByMethodViewModel throws for it.
			this.methodsViewModel = new FastLazy<EnumViewModel>(() => new EnumViewModel(
			    typeof(ReduceScanMethodKind), ReduceScanMethodKind.ByPercentage,
			    value => (ReduceScanMethodKind)value != ReduceScanMethodKind.Undefined,
			    value => null,
			    value =>
			    {
			        switch ((ReduceScanMethodKind)value)
			        {
			            case ReduceScanMethodKind.ByCount:
			                return Res.ContextMenuItemFactory_NewReduceScansByCountMenuItem_Tooltip;
			            case ReduceScanMethodKind.ByPercentage:
			                return Res.ContextMenuItemFactory_NewReduceScansByPercentageMenuItem_Tooltip;
			            case ReduceScanMethodKind.ByDistance:
			                return Res.ContextMenuItemFactory_NewReduceScansByDistanceMenuItem_Tooltip;
			            default:
			                return null;
			        }
			    }));
		}

		public EnumViewModel MethodsViewModel
		{
			get { return this.methodsViewModel.Value; }
		}

        /// <summary>
        /// The setter raises change notices for ReducingMethod and WarningCounter, so bindings on
        /// either refresh together.
        /// </summary>
        public MethodWrapperBaseViewModel ReducingMethod
        {
            get { return this.reducingMethodViewModel; }
            private set
            {
                this.reducingMethodViewModel = value;
                this.NotifyOfPropertyChange("ReducingMethod");
                this.NotifyOfPropertyChange("WarningCounter");
            }
        }

		public int SelectedReduceScanItemsCount
		{
			get
			{
				if (!this.selectedReduceScanItemsCount.HasValue)
				{
					// Returns 0 without caching, so a context assigned later is still picked up.
					if (this.documentContext == null)
						return 0;

					// Scans inside selected groups and scans selected on their own are merged
					// without double counting. Example: group {A, B} plus scans B and C gives the
					// set {A, B}, then B is skipped and C is added, for a count of 3.
					var scans = this.documentContext.GetSelectedWithScanFromScanGroup<Scan>();
					var scanGroups = this.documentContext.GetSelectedWithScanFromScanGroup<ScanGroup>();
					var scansInSelectedScangroups = scanGroups.SelectMany(x => x.Scans).Distinct().ToHashSet();

					int count = scansInSelectedScangroups.Count;
					foreach (Scan scan in scans)
					{
						if (!scansInSelectedScangroups.Contains(scan))
							count += 1;
					}
					this.selectedReduceScanItemsCount = count;
				}
				return this.selectedReduceScanItemsCount.Value;
			}
		}

		/// <summary>
		/// Reaches the validation context through this screen's own aggregator role.
		/// </summary>
		private IValidationAggregator ValidationAggregator
		{
			get { return this; }
		}

		public IEnumerable<ValidationRuleContainer> GetValidationRules()
		{
			// The only rule. It validates SelectedReduceScanItemsCount with
			// ValidateSelectedReduceScanItemsCount.
			yield return ValidationRuleContainer.Simple(this,
				() => this.SelectedReduceScanItemsCount,
				this.ValidateSelectedReduceScanItemsCount);
		}

		/// <summary>
		/// Validation is switched on only here, so the zero-selection error appears once the user
		/// tries to run. The run stops without a message on any validation error, a missing
		/// wrapper, a missing inner view model or an invalid input value.
		/// </summary>
		public void ReduceScans()
		{
			this.ValidationAggregator.ValidationContext.EnableValidation();

			if (this.ValidationAggregator.ValidationContext.HasAnyErrors)
                return;

            MethodWrapperBaseViewModel reducingMethodWrapper = this.ReducingMethod;
			if (reducingMethodWrapper == null)
				return;

			MethodBaseViewModel reducingMethodViewModel = reducingMethodWrapper.MethodViewModel;
			if (reducingMethodViewModel == null)
				return;

			if (reducingMethodViewModel.InputValueHasError)
				return;

			reducingMethodViewModel.ReduceScans();
		}

        void IHandle<ProjectDeactivatingEventArgs>.Handle(ProjectDeactivatingEventArgs message)
        {
            // Detaches from the old context before dropping it. The later UpdateReduceScansMethod
            // then sets ReducingMethod to null, because the context is null.
            this.UpdateDocumentContextEventHandlers(this.documentContext, null);
            this.documentContext = null;
            this.methodViewModels.Clear();
            this.UpdateReduceScansMethod();
        }

		void IHandle<ProjectPostActivatedEventArgs>.Handle(ProjectPostActivatedEventArgs message)
		{
			// The new context is fetched before the handlers move, so the old context can still be
			// unsubscribed. The new context must be stored before UpdateReduceScansMethod, which
			// reads it.
			IDocumentContext newDocumentContext = this.documentContextManager.GetProjectDocumentContext(message.Project);
		    this.methodViewModels.Clear();
			this.UpdateDocumentContextEventHandlers(this.documentContext, newDocumentContext);
			this.documentContext = newDocumentContext;
			this.UpdateReduceScansMethod();
		}

		protected override void OnActivate()
		{
            base.OnActivate();
            this.documentContextManager = ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            IDocumentContext documentContext;
            // Leaves the local null when no project is open. UpdateReduceScansMethod then yields a
            // null ReducingMethod.
            this.documentContextManager.TryGetProjectDocumentContext(out documentContext);
            this.UpdateDocumentContextEventHandlers(this.documentContext, documentContext);
            this.documentContext = documentContext;

            ServiceProvider.Current.GetExport<IEventAggregator>().Value.Subscribe(this);
            // The handler is attached before UpdateReduceScansMethod reads the current selection,
            // so later picks in the list also swap the wrapper.
            this.MethodsViewModel.PropertyChanged += this.HandleMethodsModelViewEvent;
            this.UpdateReduceScansMethod();
		}

		protected override void OnDeactivate(bool close)
		{
			this.UpdateDocumentContextEventHandlers(this.documentContext, null);
			this.documentContext = null;
			this.MethodsViewModel.PropertyChanged -= this.HandleMethodsModelViewEvent;
			this.ReducingMethod = null;
			base.OnDeactivate(close);
		}

		/// <summary>
		/// Returns null while there is no live perspective and does not cache in that case.
		/// Otherwise it returns the cached wrapper or builds one. Only the ByDistance wrapper
		/// receives the shared validation context.
		/// </summary>
		private MethodWrapperBaseViewModel CreateOrGetReduceScansByMethodViewModel(ReduceScanMethodKind reduceScanMethod)
		{
		    var projectDocumentContext = this.documentContext;
            if (projectDocumentContext == null || projectDocumentContext.Perspective == null || projectDocumentContext.Perspective.IsDisposed)
		        return null;

		    if (this.methodViewModels.ContainsKey(reduceScanMethod))
		        return this.methodViewModels[reduceScanMethod];

            switch (reduceScanMethod)
            {
                case ReduceScanMethodKind.ByPercentage:
		            this.methodViewModels[reduceScanMethod] =
		                new MethodWrapperByPercentageViewModel(this.documentContextManager);
					break;
                case ReduceScanMethodKind.ByCount:
                    this.methodViewModels[reduceScanMethod] =
                        new MethodWrapperByCountViewModel(this.documentContextManager);
                    break;
                case ReduceScanMethodKind.ByDistance:
		            this.methodViewModels[reduceScanMethod] =
		                new MethodWrapperByDistanceViewModel(this.documentContextManager,
		                    this.ValidationAggregator.ValidationContext);
					break;
                default:
                    // Reached for Undefined or any kind not listed above.
                    throw new NotSupportedException(this.GetType().Name);
            }
            return this.methodViewModels[reduceScanMethod];
        }

		private void HandleMethodsModelViewEvent(object sender, PropertyChangedEventArgs e)
		{
		    // Other property notices from the enum list are ignored.
		    if (e.PropertyName != "SelectedItem")
                return;

            this.UpdateReduceScansMethod();
		}

		private void OnDocumentContextSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
		    // Any selection change makes the cached count stale. Validation is turned off so an
		    // old error stays hidden until the next run, and both notices let the view re-read the
		    // count and its errors.
		    this.selectedReduceScanItemsCount = null;
			this.ValidationAggregator.ValidationContext.DisableValidation();
			this.RaiseErrorsChanged("SelectedReduceScanItemsCount");
			this.NotifyOfPropertyChange("SelectedReduceScanItemsCount");
		}

		/// <summary>
		/// Either argument may be null. This covers the first attach as well as the final detach.
		/// </summary>
		private void UpdateDocumentContextEventHandlers(IDocumentContext currentDocumentContext, IDocumentContext newDocumentContext)
		{
			if (currentDocumentContext != null)
				currentDocumentContext.SelectionManager.SelectionChanged -= this.OnDocumentContextSelectionChanged;
			if (newDocumentContext != null)
				newDocumentContext.SelectionManager.SelectionChanged += this.OnDocumentContextSelectionChanged;
		}

	    private void UpdateReduceScansMethod()
		{
		    // Clears the count because the context may have changed with the method.
		    this.selectedReduceScanItemsCount = null;
            // Casts the enum list's current item, so a selected item must exist at this point.
            this.ReducingMethod = this.CreateOrGetReduceScansByMethodViewModel((ReduceScanMethodKind)this.MethodsViewModel.SelectedItem.Value);

            MethodWrapperBaseViewModel reducingMethodViewModel = this.ReducingMethod;
            if (reducingMethodViewModel != null)
            {
                var methodViewModel = reducingMethodViewModel.MethodViewModel;
                // Clears input errors left from earlier use of a cached wrapper.
                if (methodViewModel != null)
			        methodViewModel.ResetInvalidProperties();
            }

            this.NotifyOfPropertyChange("SelectedReduceScanItemsCount");
            this.RaiseErrorsChanged("SelectedReduceScanItemsCount");
            // Validation is disabled last. A newly chosen method then shows no errors until
            // ReduceScans turns validation back on.
            this.ValidationAggregator.ValidationContext.DisableValidation();
        }

		private string ValidateSelectedReduceScanItemsCount()
		{
			// Zero covers both an empty selection and a missing document context.
			if (this.SelectedReduceScanItemsCount == 0)
				return Properties.Resources.ReduceScans_CheckErrors_SelectAtLeastOne;
			return null;
		}
	}
}
