using System;
using System.ComponentModel;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Windows.Components.Contracts;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// Abstract base ViewModel for Flyouts selecting an <see cref="IMeasurement"/> from the current document context.
    /// </summary>
    public abstract class SelectMeasurementFlyoutViewModel<T> : ItemSelectionFlyoutViewModelBase
        where T : IMeasurement
    {
        #region Fields

        /// <summary>
        /// The backing field for <see cref="DocumentContext"/>
        /// </summary>
        private IDocumentContext documentContext;

        /// <summary>
        ///  The backing field for <see cref="MeasurementFilter"/>
        /// </summary>
        private Func<T, bool> measurementFilter;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="SelectMeasurementFlyoutViewModel{T}"/>
        /// </summary>
        /// <param name="documentContext"></param>
        protected SelectMeasurementFlyoutViewModel(IDocumentContext documentContext)
            : this(documentContext, (Func<T, bool>)null)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="SelectMeasurementFlyoutViewModel{T}"/>
        /// </summary>
        /// <param name="documentContext"></param>
        /// <param name="measurementFilter"></param>
        protected SelectMeasurementFlyoutViewModel(IDocumentContext documentContext, Func<T, bool> measurementFilter)
        {
            this.documentContext = documentContext;
            // Assigned through the property rather than the field, so setting a filter also runs
            // InvalidateItems.
            this.MeasurementFilter = measurementFilter;
        }

        #endregion

        #region Bindable Properties

        /// <summary>
        /// Gets/Sets the current document context.
        /// </summary>
        public IDocumentContext DocumentContext
        {
            get { return this.documentContext; }
            set
            {
                // An equal context is ignored, so no notification is raised.
                if (Equals(this.documentContext, value))
                {
                    return;
                }

                this.documentContext = value;
                this.NotifyOfPropertyChange(nameof(this.DocumentContext));
            }
        }
        
        /// <summary>
        /// Gets/Sets a filter to apply to the stored measurements.
        /// Default setting is to use all measurements available.
        /// </summary>
        public Func<T, bool> MeasurementFilter
        {
            get { return this.measurementFilter; }
            set
            {
                // Uses reference comparison. A new lambda with the same logic still counts as a
                // change and reloads the items.
                if (!ReferenceEquals(this.measurementFilter, value))
                {
                    this.measurementFilter = value;

                    // Forces the item list to be rebuilt with the new filter.
                    this.InvalidateItems();
                }
            }
        }

        /// <summary>
        /// Gets the selected measurement.
        /// </summary>
        public IMeasurement SelectedMeasurement
        {
            get
            {
                var item = this.SelectedItem;

                // Returns null when nothing is selected.
                var entity = item != null ? item.Entity : null;

                // Also returns null when the selected entity is not an IMeasurement.
                return entity as IMeasurement;
            }
        }

        /// <summary>
        /// Resets the <see cref="MeasurementFilter"/> and forces all <see cref="IMeasurement"/> to be shown.
        /// </summary>
        public void ClearFilter()
        {
            // A null filter makes LoadItems list every measurement.
            this.MeasurementFilter = null;
        }

        #endregion
    }
}
