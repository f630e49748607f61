/*
 * Process-wide view model that exposes a document context's current unit settings and re-announces
 * them whenever that context reports a settings change. The single instance subscribes to the
 * global predefined context when first built. Initialize moves that subscription to another
 * context, and Listen turns each change message into a property-change notification for
 * UnitSettings.
 */
namespace Alrinor.Sprout.Interactivity
{
    using System;
    using Caliburn.Micro;
    using Alrinor.Sprout.Core.Modularity;
    using Alrinor.Sprout.Dom.Persistence.Settings;
    using Alrinor.Sprout.Utility.Events;
    using Alrinor.Sprout.Windows.Components.Contracts;
    using Alrinor.Sprout.Workspace;

    public sealed class GNSSManagerSettingsViewModel : PropertyChangedBase,
        IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>
    {
        /// <summary>
        /// Lazy in its default mode builds the instance at most once, even under concurrent first
        /// access, and only when Instance is first read outside design mode.
        /// </summary>
        static readonly Lazy<GNSSManagerSettingsViewModel> InstanceField = new Lazy<GNSSManagerSettingsViewModel>(() => new GNSSManagerSettingsViewModel());

        IDocumentContext documentContext;

        private GNSSManagerSettingsViewModel()
        {
            var documentContextManager = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            this.documentContext = documentContextManager.GetGlobalPredefinedDocumentContext();

            this.documentContext.UnitSettings.EventAggregator.Subscribe(this);
        }

        public static GNSSManagerSettingsViewModel Instance
        {
            get
            {
                // Returning null in the designer means the constructor and its service lookups
                // never run there.
                if (Execute.InDesignMode)
                {
                    return null;
                }

                return InstanceField.Value;
            }
        }

        public IUnitSettings UnitSettings => this.documentContext.UnitSettings.Current;

        public void Initialize(IDocumentContext newDocumentContext)
        {
            // Unsubscribe before overwriting the field, because afterwards the old aggregator can
            // no longer be reached from here.
            this.documentContext.UnitSettings.EventAggregator.Unsubscribe(this);

            this.documentContext = newDocumentContext;

            this.documentContext.UnitSettings.EventAggregator.Subscribe(this);
        }

        void IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>.Listen(
            object sender,
            ISettingsChangedEventArgs<UnitSettings> message)
        {
            // Bindings then re-read UnitSettings through whichever context is current; Initialize
            // itself raises no such notification.
            this.NotifyOfPropertyChange(() => this.UnitSettings);
        }
    }
}
