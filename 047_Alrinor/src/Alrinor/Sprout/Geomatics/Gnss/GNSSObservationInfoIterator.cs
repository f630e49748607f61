using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using Alrinor.Sprout.Persistence.Contracts;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Gnss;
using Alrinor.Sprout.Dom.Persistence;
using Alrinor.Sprout.Math.Units;
using Alrinor.Sprout.Extensions;
using NLog;

namespace Alrinor.Sprout.Geomatics.Gnss
{
    #region Helper Classes

    /// <summary>
    /// Custom <see cref="IEnumerable{T}"/> to iterate through the <see cref="GNSSObservationInfo"/>
    /// of a point.
    /// </summary>
    /// <remarks>
    /// To use this IEnumerable, you may optionally store the times of the point
    /// so that the Iterator does not need to parse it from the file everytime.
    /// </remarks>
    /// <example>
    /// var op = Catalog.OpenOperation("Big Point");
    /// var times = IGNSSObservations.AtSurvey(op, "S0202").AtRove(op, ".R02").AtTrack(op, "Big Point", true).Observations.Times;
    /// var infos = GNSSObservationInfoIterator.Create(op, gnssTrack, times);
    /// foreach (var info in infos)
    /// {
    ///     // This iterator is a GNSSObservationInfo type
    ///     Console.WriteLine("{0} {1} {2}", info.Epoch, info.LoadObservations(op));
    /// }
    /// 
    /// </example>
    /// <since>SPROUT 7.2</since>
    public sealed class GNSSObservationInfoIterator : IEnumerable<GNSSObservationInfo>
    {
        #region POLICIES
        private readonly IGNSSTrack gnssTrack;
        private readonly ICatalogOperationUnitProvider catalogOperationUnitProvider;
        private readonly ICatalogOperationUnit operationUnit;

        /// <summary>
        /// Create the iterator object.
        /// </summary>
        /// <since>SPROUT 7.2</since>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="gnssTrack">The GNSS track.</param>
        /// <returns></returns>
        public static IEnumerable<GNSSObservationInfo> Create(ICatalogOperationUnit operationUnit, IGNSSTrack gnssTrack)
        {
            return new GNSSObservationInfoIterator(operationUnit, gnssTrack);
        }

        /// <summary>
        /// Create the iterator object.
        /// </summary>
        /// <since>SPROUT 7.2</since>
        /// <param name="catalogOperationUnitProvider">The operation unit provider.</param>
        /// <param name="gnssTrack">The GNSS track.</param>
        /// <returns></returns>
        public static IEnumerable<GNSSObservationInfo> Create(ICatalogOperationUnitProvider catalogOperationUnitProvider, IGNSSTrack gnssTrack)
        {
            return new GNSSObservationInfoIterator(catalogOperationUnitProvider, gnssTrack);
        }
        #endregion

        #region IEnumerable<GNSSObservationInfo>
        /// <since>SPROUT 7.2</since>
        /// <returns>
        /// An enumerator that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<GNSSObservationInfo> generic_GetEnumerator()
        {
            IGNSSObservations gnssObs = gnssTrack.Observations;

            // A missing observations object, null blob keys or zero keys all give an empty
            // enumerator, so the catalog is never opened for a track with nothing stored.
            if(gnssObs == null || gnssObs.BlobKeys == null || gnssObs.BlobKeys.Count() == 0)
            {
                return Enumerable.Empty<GNSSObservationInfo>().GetEnumerator();
            }

            // An explicit operation unit takes precedence; the provider is used only when the
            // unit-based constructor was not called.
            if (operationUnit != null)
            {
                return new InfoEnumerators.GNSSObservationInfoEnumerator(operationUnit, gnssTrack.Observations);
            }
            else
            {
                return new InfoEnumerators.GNSSObservationInfoEnumerator(catalogOperationUnitProvider, gnssTrack.Observations);
            }
        }

        /// <since>SPROUT 7.2</since>
        IEnumerator<GNSSObservationInfo> IEnumerable<GNSSObservationInfo>.GetEnumerator()
        {
            return generic_GetEnumerator();
        }

        /// <since>SPROUT 7.1</since>
        public System.Collections.IEnumerator GetEnumerator()
        {
            // The non-generic form goes through the explicit generic interface, so both forms
            // yield the same enumerator.
            return ((IEnumerable<GNSSObservationInfo>) this).GetEnumerator();
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.Object"/> class.
        /// </summary>
        /// <param name="operationUnit">The operation unit.</param>
        /// <param name="gnssTrack">The GNSS track.</param>
        /// <exception cref="System.ArgumentNullException">An input parameter is null.</exception>
        /// <since>SPROUT 7.2</since>
        private GNSSObservationInfoIterator(ICatalogOperationUnit operationUnit, IGNSSTrack gnssTrack)
        {
            // Fields are assigned before validation, and the operation unit is checked first; both
            // null throw, with operationUnit reported.
            this.gnssTrack = gnssTrack;

            this.operationUnit = operationUnit;

            if (this.operationUnit == null)
            {
                throw new ArgumentNullException("operationUnit");
            }

            if (this.gnssTrack == null)
            {
                throw new ArgumentNullException("gnssTrack");
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="T:System.Object"/> class.
        /// </summary>
        /// <param name="catalogOperationUnitProvider">The operation unit provider.</param>
        /// <param name="gnssTrack">The GNSS track.</param>
        /// <exception cref="System.ArgumentNullException">An input parameter is null.</exception>
        /// <since>SPROUT 7.2</since>
        private GNSSObservationInfoIterator(ICatalogOperationUnitProvider catalogOperationUnitProvider, IGNSSTrack gnssTrack)
        {
            // Only one of operationUnit and catalogOperationUnitProvider is ever set per instance,
            // and the enumerator choice depends on that.
            this.gnssTrack = gnssTrack;

            this.catalogOperationUnitProvider = catalogOperationUnitProvider;

            if (this.catalogOperationUnitProvider == null)
            {
                throw new ArgumentNullException("catalogOperationUnitProvider");
            }

            if (this.gnssTrack == null)
            {
                throw new ArgumentNullException("gnssTrack");
            }
        }
    }
    #endregion
}
