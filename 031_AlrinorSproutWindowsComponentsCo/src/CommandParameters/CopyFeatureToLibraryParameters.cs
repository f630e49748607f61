/*
 * Turns an array of bound values into a copy-feature command parameter through a lazily created
 * one-way converter. The first value must be a document context. The four-argument Convert
 * overload splits the rest into feature, model object and point provider lists. This class demands
 * a feature or model object before it builds anything. When it does build a parameter, any point
 * providers are still passed along with the other two lists.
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
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Workspace;
using Alrinor.Sprout.Dom;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// The copy feature Command parameter.
    /// </summary>
    [PublicAPI]
    public sealed class CopyFeatureToLibraryParameters : CopyToLibraryParameters
    {
        /// <summary>
        /// Created once, on the first read of Converter, and shared by all later callers.
        /// </summary>
        private static readonly Lazy<object> ConverterField = new Lazy<object>(() => new GenericOneWayConverter(Convert));
        
        public CopyFeatureToLibraryParameters(IDocumentContext documentContext,
            ObjectProvider<IFeature> feature)
            : base(documentContext, feature)
        { }

        /// <summary>
        /// The single-provider constructors each forward one item to the base; the converter calls
        /// the three-list constructor instead.
        /// </summary>
        public CopyFeatureToLibraryParameters(IDocumentContext documentContext,
            ObjectProvider<IIfcObject> ifcObject)
            : base(documentContext, ifcObject)
        { }

        public CopyFeatureToLibraryParameters(IDocumentContext documentContext, ObjectProvider<ITechnicalPoint> technicalPoint)
            : base(documentContext, technicalPoint)
        {}

        public CopyFeatureToLibraryParameters(IDocumentContext documentContext,
            IEnumerable<ObjectProvider<IFeature>> features,
            IEnumerable<ObjectProvider<IIfcObject>> ifcObjects,
            IEnumerable<ObjectProvider<ITechnicalPoint>> technicalPoints)
            : base(documentContext, features, ifcObjects, technicalPoints)
        { }

        #region converters

        /// <summary>
        /// Exposed as object so it can be used wherever a converter is expected; it wraps Convert.
        /// </summary>
        public static object Converter
        {
            [Pure]
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// An empty array or a first value that is not a document context gives null, not an
        /// exception.
        /// </summary>
        static private object Convert(object[] values)
        {
            List<ObjectProvider<IFeature>> featureList;
            List<ObjectProvider<IIfcObject>> ifcObjectList;
            List<ObjectProvider<ITechnicalPoint>> pointList;

            if (values.Length == 0) return null;

            var documentContext = values[0] as IDocumentContext;
            if (documentContext == null) return null;

            // Skip(1) drops the context before splitting, so the context itself never lands in any
            // of the three lists.
            Convert(values.Skip(1).ToArray(), out featureList, out ifcObjectList, out pointList);

            // Returns null unless there is at least one feature or at least one model
            // object; points are not checked.
            if (featureList.Count <= 0 && ifcObjectList.Count <= 0) return null;

            return new CopyFeatureToLibraryParameters(documentContext, featureList, ifcObjectList, pointList);            
        }
        #endregion
    }
}
