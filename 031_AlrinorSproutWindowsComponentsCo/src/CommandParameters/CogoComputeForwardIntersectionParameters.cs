/*
 * Forward intersection parameters take one of two forms: a single technical point or a set of
 * measurements. The base class always gets ForwardIntersection as the method kind. Whichever input
 * the chosen constructor does not take stays null.
 */
using System;
using System.Collections.Generic;

using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    public class CogoComputeForwardIntersectionParameters : CogoComputePointParameter
    {
        private readonly ObjectProvider<ITechnicalPoint> technicalPoint;
        private readonly IEnumerable<ObjectProvider<IMeasurement>> measurements;
        public CogoComputeForwardIntersectionParameters(IDocumentContext documentContext, ObjectProvider<ITechnicalPoint> technicalPoint) :
          base(documentContext, ComputePointsMethodKind.ForwardIntersection)
        {
            // The null check runs after the base constructor, because the base initializer
            // executes before this body.
            if (technicalPoint == null)
            {
                throw new ArgumentNullException("technicalPoint");
            }

            this.technicalPoint = technicalPoint;
        }

        public CogoComputeForwardIntersectionParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<IMeasurement>> measurements) :
          base(documentContext, ComputePointsMethodKind.ForwardIntersection)
        {
            if (measurements == null)
            {
                throw new ArgumentNullException("measurements");
            }

            // The sequence is copied into a new list, so later changes to the caller's collection
            // do not reach these parameters; null is rejected before the copy.
            this.measurements = new List<ObjectProvider<IMeasurement>>(measurements);
        }
        public IEnumerable<ObjectProvider<IMeasurement>> Measurements
        {
            get
            {
                return measurements;
            }
        }

        public ObjectProvider<ITechnicalPoint> TechnicalPoint
        {
            get
            {
                return technicalPoint;
            }
        }
    }
}
