/*
 * Checks how the unit-aware control view models follow project settings. Listen takes a
 * settings-changed event and copies the new unit and precision into the view model. The angle view
 * model shows DMS input only for sexagesimal units and stays silent when nothing changed. Setting
 * IsReadOnly also announces IsEnabled.
 */
using System.Collections.Generic;
using Alrinor.Sprout.Dom.Persistence.Settings;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Windows.Controls.UnitAwareControls;
using Xunit;

namespace Alrinor.Sprout.Windows.Controls.Tests
{
    /// <summary>
    /// The unit-aware control view models follow the project's unit settings when they change.
    /// </summary>
    public class UnitAwareControlViewModelTests
    {
        /// <summary>
        /// Each call makes a fresh default ProjectSettings as the old value, so successive events
        /// differ only in the new settings passed in.
        /// </summary>
        private static SettingsChangedEventArgs<ProjectSettings> Changed(ProjectSettings newSettings)
        {
            return new SettingsChangedEventArgs<ProjectSettings>(new ProjectSettings(), newSettings);
        }

        [Fact]
        public void DistanceControlTakesTheProjectDistanceUnitAndPrecision()
        {
            var settings = new ProjectSettings();
            settings.UnitSettings.DistanceUnit = LinearUnit.UsSurveyFoot;
            settings.UnitSettings.DistanceUnitPrecision = 5;
            var viewModel = new DistanceControlViewModel();

            viewModel.Listen(this, Changed(settings));

            Assert.Equal(LinearUnit.UsSurveyFoot, viewModel.Unit);
            Assert.Equal(5, viewModel.Precision);
        }

        [Fact]
        public void AngleControlShowsDmsOnlyForSexagesimalUnitsAndNotifiesOnlyOnChange()
        {
            var settings = new ProjectSettings();
            settings.UnitSettings.AngularUnit = AngularUnit.DecimalDMS;
            var viewModel = new AngleControlViewModel();
            var notified = 0;
            viewModel.PropertyChanged += (s, e) => notified++;

            viewModel.Listen(this, Changed(settings));
            Assert.True(viewModel.IsDMSVisible);
            var afterFirst = notified;
            Assert.True(afterFirst > 0);

            // A second Listen with unchanged settings must raise no PropertyChanged at all, so the
            // counter stays at its value after the first call.
            viewModel.Listen(this, Changed(settings));
            Assert.Equal(afterFirst, notified);

            // The same settings object is changed and sent again. Grads is not sexagesimal, so
            // IsDMSVisible turns false and Unit follows the new unit.
            settings.UnitSettings.AngularUnit = AngularUnit.Grads;
            viewModel.Listen(this, Changed(settings));
            Assert.False(viewModel.IsDMSVisible);
            Assert.Equal(AngularUnit.Grads, viewModel.Unit);
        }

        [Fact]
        public void ReadOnlyChangeIsAnnouncedForReadOnlyAndEnabled()
        {
            var viewModel = new EditableControlViewModel();
            var changed = new List<string>();
            viewModel.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

            viewModel.IsReadOnly = true;

            Assert.Contains(nameof(viewModel.IsReadOnly), changed);
            Assert.Contains(nameof(viewModel.IsEnabled), changed);
            Assert.False(viewModel.IsEnabled);
        }

        /// <summary>
        /// Minimal concrete view model for testing the base class's read-only handling. Its
        /// RefreshUnitAndPrecision override returns false for any settings.
        /// </summary>
        private sealed class EditableControlViewModel : UnitAwareBaseControlViewModel
        {
            public EditableControlViewModel() : base(double.NaN, false)
            {
            }

            protected override bool RefreshUnitAndPrecision(ProjectSettings projectSettings) => false;
        }
    }
}
