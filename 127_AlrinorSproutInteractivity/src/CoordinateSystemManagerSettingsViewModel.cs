/*
 * Provides one shared, lazily created view model that exposes the current unit settings of a
 * document context. Each time that context's unit settings aggregator publishes a settings change,
 * it raises a property-change notification for UnitSettings. It starts bound to the global
 * coordinate system manager context, and Initialize moves the subscription to another context.
 */
#region

using System;
using Caliburn.Micro;
using Alrinor.Sprout.Core.Modularity;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.Components.Contracts;

#endregion

namespace Alrinor.Sprout.Interactivity
{
    public sealed class CoordinateSystemManagerSettingsViewModel : PropertyChangedBase,
        IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>
    {
        /// <summary>
        /// Lazy delays the constructor, and with it the service lookup and subscription, until
        /// Instance is first read outside design mode.
        /// </summary>
        private static readonly Lazy<CoordinateSystemManagerSettingsViewModel> InstanceField =
            new(() => new CoordinateSystemManagerSettingsViewModel());


        private IDocumentContext documentContext;


        private CoordinateSystemManagerSettingsViewModel()
        {
            var documentContextManager = Alrinor.Sprout.Core.Modularity.ServiceProvider.Current.GetExport<IDocumentContextManager>().Value;
            documentContext = documentContextManager.GetGlobalCoordinateSystemManagerDocumentContext();
            documentContext.UnitSettings.EventAggregator.Subscribe(this);
        }


        /// <summary>
        /// In design mode this returns null without touching InstanceField, so the service provider
        /// is never queried there.
        /// </summary>
        public static CoordinateSystemManagerSettingsViewModel Instance => Execute.InDesignMode ? null : InstanceField.Value;


        public IUnitSettings UnitSettings => documentContext.UnitSettings.Current;


        public void Initialize(IDocumentContext newDocumentContext)
        {
            // Unsubscribing before the swap stops the old context's settings changes from raising
            // notifications on this instance.
            documentContext.UnitSettings.EventAggregator.Unsubscribe(this);
            documentContext = newDocumentContext;
            documentContext.UnitSettings.EventAggregator.Subscribe(this);
        }


        void IWeakEventListener<ISettingsChangedEventArgs<UnitSettings>>.Listen(object? sender,
            ISettingsChangedEventArgs<UnitSettings> message)
        {
            // Bindings on UnitSettings then re-read Current from whichever context is active now.
            NotifyOfPropertyChange(nameof(UnitSettings));
        }
    }
}
