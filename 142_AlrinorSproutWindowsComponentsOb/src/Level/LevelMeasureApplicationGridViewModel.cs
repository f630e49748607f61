using System;
using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Windows.Components.ViewModels;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.ObjectInspector.Level
{
    /// <summary>
    /// Represents a level measurement application grid view model.
    /// </summary>
    public sealed class LevelMeasureApplicationGridViewModel : DomainItemViewModel
    {
        #region fields

        /// <summary>
        /// Stays MinValue whenever no application is set, so the overridden DateTime never needs a
        /// null check.
        /// </summary>
        private DateTime dateTime = DateTime.MinValue;

        
        /// <summary>
        /// Gets the number of level observations.
        /// </summary>
        public double LevelObservationsCount { get; private set; }

        #endregion fields

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="LevelMeasureApplicationGridViewModel"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="levelMeasureApplication">The level measure application.</param>
        public LevelMeasureApplicationGridViewModel(DomainItemViewModelContext context, LevelMeasureApplication levelMeasureApplication) : base(context, levelMeasureApplication)
        {
            // Runs after the base constructor, so the display fields are filled from the same
            // object the base was given.
            SetLevelMeasureApplication(levelMeasureApplication);
        }

        #endregion construction

        #region properties

        /// <summary>
        /// Gets the <see cref="DateTime"/> of the item.
        /// </summary>
        public override DateTime DateTime => dateTime;

        /// <summary>
        /// Gets the level measurement application.
        /// </summary>
        public LevelMeasureApplication LevelMeasureApplication { get; private set; }

        #endregion properties

        #region

        /// <summary>
        /// Replaces the level measurement application.
        /// </summary>
        /// <param name="newLevelMeasureApplication">The new level measurement application.</param>
        public void ReplaceLevelMeasureApplication(LevelMeasureApplication newLevelMeasureApplication)
        {
            // The representation is computed from the new application and handed on with it.
            ReplaceDomainObject(newLevelMeasureApplication, newLevelMeasureApplication.Representation());
        }

        /// <summary>
        /// Called when the domain object of this instance is replaced.
        /// </summary>
        /// <param name="oldObject">The current domain object.</param>
        /// <param name="newObject">The new domain object to be associated with this instance.</param>
        protected override void OnReplaceDomainObject(IDomainObject oldObject, IDomainObject newObject)
        {
            // Fields are refreshed before the base call so that anything the base raises on
            // replacement already sees the new date, name and count.
            SetLevelMeasureApplication((LevelMeasureApplication)newObject);
            base.OnReplaceDomainObject(oldObject, newObject);
        }

        /// <summary>
        /// Resets the specified value.
        /// </summary>
        private void Reset()
        {
            // Clears every derived value first, so a null application leaves empty defaults
            // instead of values from the previous one.
            dateTime = DateTime.MinValue;
            Name = string.Empty;
            LevelObservationsCount = 0.0;
        }

        /// <summary>
        /// Sets the level measurement application.
        /// </summary>
        /// <param name="newLevelMeasureApplication">The new level measurement application.</param>
        private void SetLevelMeasureApplication(LevelMeasureApplication newLevelMeasureApplication)
        {
            // reset the values with dependencies from potentially changed value
            Reset();
            // set the new value 
            LevelMeasureApplication = newLevelMeasureApplication;
            // check if we have an item
            if (LevelMeasureApplication != null)
            {
                dateTime = LevelMeasureApplication.DateTime;
                Name = LevelMeasureApplication.Name;
                // Stored as a double although the source is a count; a job with no measurements
                // gives 0.0.
                LevelObservationsCount = LevelMeasureApplication.Measurements.Count;

            }
        }

        #endregion
    }
}
