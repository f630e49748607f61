/*
 * Groups one TPS parameter view model under the preprocessing settings header, and raises a change
 * notification for it whenever the project model service reports a project change.
 */
using System.Windows;
using Alrinor.Sprout.Dom.Project;
using Alrinor.Sprout.Model;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    internal sealed class ProcessingParametersViewModel : SettingGroupBase
    {
        private readonly TpsParameterViewModel _tpsParameterViewModel;

        internal ProcessingParametersViewModel()
        {
            _tpsParameterViewModel = new TpsParameterViewModel();
            ModelIoc.Get<IProjectModelService>().ProjectChanged += (s, e) =>
                {
                    // The same instance is kept; only the notification is raised, so bindings on
                    // TpsParameter re-read it after a project change.
                    NotifyOfPropertyChange(() => TpsParameter);
                };
        }

        public override string GroupHeaderText
        {
            get { return ShellStrings.CaptionPreProcessingParameters; }
        }

        public TpsParameterViewModel TpsParameter
        {
            get { return _tpsParameterViewModel; }
        }
    }
}
