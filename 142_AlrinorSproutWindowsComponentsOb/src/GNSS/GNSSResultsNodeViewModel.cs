/*
 * GNSS node that exposes, from the active project's GNSS settings, whether results should be
 * switched to after processing. The constructor creates a settings mediator and subscribes the
 * node to its Refreshed event. Each refresh raises a change notification so that bindings read the
 * property again.
 */
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math;
using Alrinor.Sprout.Utility.Events;
using Alrinor.Sprout.Windows.ViewModels;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.GNSS
{
    public class GNSSResultsNodeViewModel<T> : GNSSNodeViewModel<T>,
                                                IWeakEventListener<ISettingsRefreshedEventArgs<GNSSSettings>>
                           where T : Alrinor.Sprout.ComponentModel.ViewModels.BaseViewModel
    {
        private readonly ActiveProjectSettingMediator<GNSSSettings> gnssSettingMediator;

        public GNSSResultsNodeViewModel(string id, T valueViewModel, params string[] dataTemplateKeys)
            : base(id, valueViewModel, dataTemplateKeys)
        {
            // The selector picks GNSSSettings out of each project, so the mediator follows that
            // section of the active project's settings.
            this.gnssSettingMediator = ActiveProjectSettingMediator.Create<GNSSSettings>(p => p.GNSSSettings);
            this.gnssSettingMediator.Refreshed.Subscribe(this);
        }

        public bool SelectLastOnProcessingSucceeded
        {
            get
            {
                var settings = this.gnssSettingMediator.CurrentSettings;
                // With no current settings the property reports false, so nothing is selected
                // automatically.
                if (settings == null)
                {
                    return false;
                }

                return settings.SwitchToResultsAfterProcessing;
            }
        }

        /// <summary>
        /// Does not use the message contents; it only signals that the getter should be read again.
        /// </summary>
        void IWeakEventListener<ISettingsRefreshedEventArgs<GNSSSettings>>.Listen(object sender, ISettingsRefreshedEventArgs<GNSSSettings> message)
        {
            this.NotifyOfPropertyChange(nameof(this.SelectLastOnProcessingSucceeded));
        }
    }
}
