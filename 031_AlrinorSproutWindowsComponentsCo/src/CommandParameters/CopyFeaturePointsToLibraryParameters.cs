/*
 * Turns an array of bound values into a copy-feature-points command parameter, acting as a one-way
 * multi-value converter over the shared copy-to-library base. The first value must be a document
 * context. The four-argument Convert overload sorts the remaining values into feature, model
 * object and point provider lists. The parameter is then built from those three lists. Any one
 * non-empty list is enough, so a selection holding only points still produces a parameter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using JetBrains.Annotations;
using Pure = JetBrains.Annotations.PureAttribute;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Windows.Controls;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// The copy feature points Command parameter.
    /// </summary>
    [PublicAPI]
    public sealed class CopyFeaturePointsToLibraryParameters : CopyToLibraryParameters
    {
        /// <summary>
        /// Lazy creates the converter on the first read of Converter, and every later read returns
        /// that same instance.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));

        /// <summary>
        /// Each single-provider constructor hands its one item to the base, while the converter
        /// only uses the constructor taking three lists.
        /// </summary>
        public CopyFeaturePointsToLibraryParameters(IDocumentContext documentContext,
            ObjectProvider<IFeature> feature)
            : base(documentContext, feature)
        { }

        public CopyFeaturePointsToLibraryParameters(IDocumentContext documentContext,
            ObjectProvider<IIfcObject> ifcObject)
            : base(documentContext, ifcObject)
        { }

        public CopyFeaturePointsToLibraryParameters(IDocumentContext documentContext, ObjectProvider<ITechnicalPoint> technicalPoint)
            : base(documentContext, technicalPoint)
        {}

        public CopyFeaturePointsToLibraryParameters(IDocumentContext documentContext,
            IEnumerable<ObjectProvider<IFeature>> features,
            IEnumerable<ObjectProvider<IIfcObject>> ifcObjects,
            IEnumerable<ObjectProvider<ITechnicalPoint>> technicalPoints)
            : base(documentContext, features, ifcObjects, technicalPoints)
        { }

        #region converters

        /// <summary>
        /// Typed as object so it can be supplied wherever a converter instance is expected; it
        /// wraps Convert.
        /// </summary>
        public static object Converter
        {
            [Pure]
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Bad input returns null instead of throwing, so an incomplete binding simply leaves the
        /// command without a parameter.
        /// </summary>
        static private object Convert(object[] values)
        {
            List<ObjectProvider<IFeature>> featureList;
            List<ObjectProvider<IIfcObject>> ifcObjectList;
            List<ObjectProvider<ITechnicalPoint>> pointList;

            if (values.Length == 0) return null;
            
            var documentContext = values[0] as IDocumentContext;
            if (documentContext == null) return null;

            // Skip(1) removes the context so only the remaining values are split, and the three
            // lists come back through the out parameters.
            Convert(values.Skip(1).ToArray(), out featureList, out ifcObjectList, out pointList);

            // Returns null only when there are neither features, model objects nor points.
            if (featureList.Count <= 0 && ifcObjectList.Count <= 0 && pointList.Count <= 0) return null;

            return new CopyFeaturePointsToLibraryParameters(documentContext, featureList, ifcObjectList, pointList);
        }

        #endregion
    }
}
