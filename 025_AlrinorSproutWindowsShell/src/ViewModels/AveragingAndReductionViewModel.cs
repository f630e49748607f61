using System;
using System.Linq.Expressions;
using Alrinor.Sprout.Configuration;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Geometry;
using Alrinor.Sprout.Dom.Persistence.Settings;

namespace Alrinor.Sprout.Windows.Shell.ViewModels
{
    /// <summary>
    /// View model for the averaging and sets-of-angles tolerance settings group. Both reset actions
    /// share the group's IsEnabled, so the two default buttons enable and disable together with the
    /// group.
    /// </summary>
    internal sealed class AveragingAndReductionViewModel : SettingGroupBase
    {
        /// <summary>
        /// Should never reference this except in <see cref="NotifyPropertyChanged{TProperty}"/>.
        /// Use <see cref="ProjectSettings"/> instead to be sure of <c>null</c> test.
        /// </summary>
        readonly PersistenceSettingMediator<ProjectSettings> projectSettingsMediator;

        /// <summary>
        /// Should never reference this except in <see cref="NotifyPropertyChanged{TProperty}"/>.
        /// Use <see cref="DefaultTpsSettings"/> instead to be sure of <c>null</c> test.
        /// </summary>
        private readonly PersistenceSettingMediator<TPSSettings> tpsSettingsMediator;

        public AveragingAndReductionViewModel()
        {
        }

        /// <summary>
        /// Gets a value indicating whether the default averaging button is enabled.
        /// </summary>
        /// <value><c>true</c> if it can be enabled; otherwise, <c>false</c>.</value>
        public bool CanSetDefaultAveragingValues { get { return IsEnabled; } }

        /// <summary>
        /// Gets a value indicating whether the default sets of angles button is enabled.
        /// </summary>
        /// <value><c>true</c> if it can be enabled; otherwise, <c>false</c>.</value>
        public bool CanSetDefaultSetsOfAnglesValues { get { return IsEnabled; } }

        /// <summary>
        /// Gets the default TPS settings.
        /// </summary>
        /// <value>The default TPS settings.</value>
        public TPSSettings DefaultTpsSettings { get { return null; } }

        /// <summary>
        /// Gets the text to display for the group header.
        /// </summary>
        /// <value>The text that displays for the group header.</value>
        public override string GroupHeaderText { get { return null; } }

        /// <summary>
        /// Gets or sets the limit of the horizontal distance, in meters.
        /// </summary>
        /// <value>The limit of the horizontal distance, in meters.</value>
        public double AveragingLimitHorizontalDistance { get; set; }

        /// <summary>
        /// Gets or sets the limit of the vertical distance, in meters.
        /// </summary>
        /// <value>The limit of the vertical distance, in meters.</value>
        public double AveragingLimitVerticalDistance { get; set; }

        /// <summary>
        /// Gets or sets whether to use weights when averaging.
        /// </summary>
        /// <value><c>true</c> if should use weights, otherwise <c>false</c>.</value>
        public bool AveragingUseWeights { get; set; }

        /// <summary>
        /// Gets or sets whether set of angles data review is enabled.
        /// </summary>
        /// <value><c>true</c> if it is enabled; otherwise, <c>false</c>.</value>
        public bool IsSetsOfAnglesDataReviewEnabled { get; set; }

        /// <summary>
        /// Gets the project settings.
        /// </summary>
        /// <value>The project settings.</value>
        public ProjectSettings ProjectSettings { get { return null; } }

        /// <summary>
        /// Gets or sets the set of angles face difference horizontal angle.
        /// </summary>
        /// <value>The set of angles face difference horizontal angle.</value>
        public double SetsOfAnglesFaceDifferenceHorizontalAngle { get; set; }

        /// <summary>
        /// Gets or sets the set of angles face difference slope distance.
        /// </summary>
        /// <value>The set of angles face difference slope distance.</value>
        public double SetsOfAnglesFaceDifferenceSlopeDistance { get; set; }

        /// <summary>
        /// Gets or sets the set of angles face difference vertical angle.
        /// </summary>
        /// <value>The set of angles face difference vertical angle.</value>
        public double SetsOfAnglesFaceDifferenceVerticalAngle { get; set; }

        /// <summary>
        /// Gets or sets the set of angles residuals horizontal angle.
        /// </summary>
        /// <value>The set of angles residuals horizontal angle.</value>
        public double SetsOfAnglesResidualsHorizontalAngle { get; set; }

        /// <summary>
        /// Gets or sets the set of angles residuals slope distance.
        /// </summary>
        /// <value>The set of angles residuals slope distance.</value>
        public double SetsOfAnglesResidualsSlopeDistance { get; set; }

        /// <summary>
        /// Gets or sets the set of angles residuals vertical angle.
        /// </summary>
        /// <value>The set of angles residuals vertical angle.</value>
        public double SetsOfAnglesResidualsVerticalAngle { get; set; }

        /// <summary>
        /// Sets the default averaging values.
        /// </summary>
        public void SetDefaultAveragingValues() {}

        /// <summary>
        /// Sets the default sets of angles values.
        /// </summary>
        public void SetDefaultSetsOfAnglesValues() { }

        private bool HasProjectSettings()
        {
            // ProjectSettings can be null, so callers test this before reading any project-level
            // value.
            return ProjectSettings != null;
        }

        private bool HasDefaultTpsSettings()
        {
            // DefaultTpsSettings can be null, so callers test this before reading any default TPS
            // value.
            return DefaultTpsSettings != null;
        }

        /// <summary>
        /// Takes an expression lambda rather than a string so a renamed property fails to compile
        /// instead of raising a stale name. The force flag defaults to false.
        /// </summary>
        private void NotifyPropertyChanged<TProperty>(Expression<Func<TProperty>> property, bool force = false)
        {
        }

        /// <summary>
        /// Handler for the TPS settings mediator's refresh event; the payload is typed to
        /// TPSSettings.
        /// </summary>
        private void TpsSettingsMediator_SettingsChanged(object sender, SettingsRefreshedEventArgs<TPSSettings> args)
        {
        }

        /// <summary>
        /// Handler for the project settings mediator's refresh event; the payload is typed to
        /// ProjectSettings.
        /// </summary>
        private void ProjectSettingsMediator_SettingsChanged(object sender, SettingsRefreshedEventArgs<ProjectSettings> args)
        {
        }                       
    }
}
