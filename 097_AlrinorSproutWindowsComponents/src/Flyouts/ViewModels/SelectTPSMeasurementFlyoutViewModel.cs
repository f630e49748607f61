/*
 * Fills the selection flyout with the TPS measurements held in the document context's query cache.
 * LoadItems applies the optional MeasurementFilter inherited from the base class, sorts the result
 * by time, wraps each measurement in a FlyoutTreeItem and publishes the list through AllItems.
 */
using System;
using System.Collections.Generic;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Tps;
using Alrinor.Sprout.Windows.Components.Contracts;
using System.Linq;

namespace Alrinor.Sprout.Windows.Components.Flyouts.ViewModels
{
    /// <summary>
    /// Flyout-ViewModel selecting a SpatialMeasurement.
    /// </summary>
    public class SelectTPSMeasurementFlyoutViewModel : SelectMeasurementFlyoutViewModel<TPSMeasurement>
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of <see cref="SelectTPSMeasurementFlyoutViewModel"/>
        /// </summary>
        /// <param name="documentContext"></param>
        public SelectTPSMeasurementFlyoutViewModel(IDocumentContext documentContext)
            : base(documentContext)
        {
        }

        /// <summary>
        /// Creates a new instance of <see cref="SelectTPSMeasurementFlyoutViewModel"/>
        /// </summary>
        /// <param name="documentContext"></param>
        /// <param name="measurementFilter"></param>
        public SelectTPSMeasurementFlyoutViewModel(IDocumentContext documentContext, Func<ITPSMeasurement, bool> measurementFilter)
            : base(documentContext, measurementFilter)
        {
        }

        #endregion

        #region Protected Members

        /// <summary>
        /// Loads the items.
        /// </summary>
        protected override void LoadItems()
        {
            var items = new List<FlyoutTreeItem>();

            IEnumerable<TPSMeasurement> measurements = this.DocumentContext.QueryCache.TPSMeasurements;

            if(this.MeasurementFilter != null)
            {
                // Where is deferred, so the filter runs only while the foreach below enumerates
                // the sequence.
                measurements = measurements.Where(tp => this.MeasurementFilter(tp));
            }

            // OrderBy sorts ascending by DateTime, so the oldest measurement comes first;
            // measurements with equal times keep their cache order because the sort is stable.
            foreach (var tp in measurements.OrderBy(i => i.DateTime))
            {
                items.Add(new FlyoutTreeItem(tp));
            }

            // The whole list is replaced; if the cache is empty or the filter rejects every
            // measurement, AllItems becomes an empty list rather than null.
            this.AllItems = items;
        }

        #endregion
    }
}
