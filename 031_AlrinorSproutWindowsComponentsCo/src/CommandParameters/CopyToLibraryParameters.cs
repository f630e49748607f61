/*
 * Collects the features, IFC objects and technical points that a copy-to-library command acts on,
 * as three separate lists of object providers built once per instance. The constructors take
 * nothing, a single provider of one kind, or three sequences, and every path allocates all three
 * lists, so the properties never return null. The static Convert helper turns a loose array of
 * values, such as bound command arguments, into the same three lists, which a derived type can
 * then pass to the sequence constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alrinor.Sprout.Dom;
using Alrinor.Sprout.Dom.Bim;
using Alrinor.Sprout.Dom.Features;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <summary>
    /// Describes parameters that are required by the CopyToLibrary command.
    /// </summary>
    public abstract class CopyToLibraryParameters : BaseCommandParameters
    {
        /// <summary>
        /// The list references are readonly but their contents are mutable; the lists are filled
        /// only inside the constructors and are exposed as IEnumerable through the properties
        /// below.
        /// </summary>
        private readonly List<ObjectProvider<IFeature>> features;
        private readonly List<ObjectProvider<IIfcObject>> ifcObjects;
        private readonly List<ObjectProvider<ITechnicalPoint>> technicalPoints;

        protected CopyToLibraryParameters(IDocumentContext documentContext)
            : base(documentContext)
        {
            features = new List<ObjectProvider<IFeature>>();
            ifcObjects = new List<ObjectProvider<IIfcObject>>();
            technicalPoints = new List<ObjectProvider<ITechnicalPoint>>();
        }

        protected CopyToLibraryParameters(IDocumentContext documentContext, ObjectProvider<IFeature> feature)
            : base(documentContext)
        {
            // All three lists are created first, so for a valid argument the two unrelated kinds
            // are empty lists rather than null.
            features = new List<ObjectProvider<IFeature>>();
            ifcObjects = new List<ObjectProvider<IIfcObject>>();
            technicalPoints = new List<ObjectProvider<ITechnicalPoint>>();
            // A null provider throws here, unlike the sequence constructor, which accepts null
            // sequences.
            if (feature == null)
            {
                throw new ArgumentNullException(nameof(feature));
            }

            features.Add(feature);
        }

        protected CopyToLibraryParameters(IDocumentContext documentContext, ObjectProvider<IIfcObject> ifcObject)
            : base(documentContext)
        {
            features = new List<ObjectProvider<IFeature>>();
            ifcObjects = new List<ObjectProvider<IIfcObject>>();
            technicalPoints = new List<ObjectProvider<ITechnicalPoint>>();
            if (ifcObject == null)
            {
                throw new ArgumentNullException(nameof(ifcObject));
            }

            ifcObjects.Add(ifcObject);
        }

        protected CopyToLibraryParameters(IDocumentContext documentContext, ObjectProvider<ITechnicalPoint> technicalPoint)
            : base(documentContext)
        {
            features = new List<ObjectProvider<IFeature>>();
            ifcObjects = new List<ObjectProvider<IIfcObject>>();
            technicalPoints = new List<ObjectProvider<ITechnicalPoint>>();
            if (technicalPoint == null)
            {
                throw new ArgumentNullException(nameof(technicalPoint));
            }

            technicalPoints.Add(technicalPoint);
        }

        protected CopyToLibraryParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<IFeature>> features,
                                          IEnumerable<ObjectProvider<IIfcObject>> ifcObjects,
                                          IEnumerable<ObjectProvider<ITechnicalPoint>> technicalPoints) : base(documentContext)
        {
            this.features = new List<ObjectProvider<IFeature>>();
            this.ifcObjects = new List<ObjectProvider<IIfcObject>>();
            this.technicalPoints = new List<ObjectProvider<ITechnicalPoint>>();
            // A null sequence counts as empty; a non-null sequence is enumerated now and its items
            // are copied, so later changes to the caller's collection are not seen. Null items
            // inside a sequence are kept as they are.
            if (features != null)
            {
                this.features.AddRange(features);
            }

            if (ifcObjects != null)
            {
                this.ifcObjects.AddRange(ifcObjects);
            }

            if (technicalPoints != null)
            {
                this.technicalPoints.AddRange(technicalPoints);
            }
        }

        /// <summary>
        /// Returns the internal list itself, not a copy.
        /// </summary>
        public IEnumerable<ObjectProvider<IFeature>> Features
        {
            get { return features; }
        }

        public IEnumerable<ObjectProvider<IIfcObject>> IfcObjects
        {
            get { return ifcObjects; }
        }

        public IEnumerable<ObjectProvider<ITechnicalPoint>> TechnicalPoints
        {
            get { return technicalPoints; }
        }

        /// <summary>
        /// Sorts each element of values into one of the three out lists and recurses into nested
        /// sequences, so the depth of nesting does not matter. For example, { feature,
        /// [ifcProvider, point], "x" } yields one feature wrapped by ObjectProvider.Create, one IFC
        /// provider and one wrapped point, and the string is dropped. values itself must not be
        /// null, because its Length is read.
        /// </summary>
        protected static void Convert(object[] values, out List<ObjectProvider<IFeature>> features,
                                    out List<ObjectProvider<IIfcObject>> ifcObjects, out List<ObjectProvider<ITechnicalPoint>> technicalPoints)
        {
            features = new List<ObjectProvider<IFeature>>();
            ifcObjects = new List<ObjectProvider<IIfcObject>>();
            technicalPoints = new List<ObjectProvider<ITechnicalPoint>>();

            for (int i = 0; i < values.Length; i++)
            {
                var value = values[i];
                // The cast relies on covariance, so it matches sequences of reference types such
                // as List<IFeature> or object[] but not sequences of value types; a string, being
                // IEnumerable<char>, is not treated as a sequence.
                var enumerable = value as IEnumerable<object>;
                if (enumerable != null)
                {
                    List<ObjectProvider<IFeature>> fs;
                    List<ObjectProvider<IIfcObject>> ifcs;
                    List<ObjectProvider<ITechnicalPoint>> tpts;
                    // The results of the nested call are appended in order, so items keep their
                    // relative position within each list.
                    Convert(enumerable.ToArray(), out fs, out ifcs, out tpts);
                    features.AddRange(fs);
                    ifcObjects.AddRange(ifcs);
                    technicalPoints.AddRange(tpts);
                }
                else
                {
                    // The checks run in a fixed order and the first match wins: an object that is
                    // both an IFeature and an IIfcObject lands only in features, and a value that
                    // is also a sequence was already handled above.
                    var provider = value as ObjectProvider<IFeature>;
                    if (provider != null)
                    {
                        features.Add(provider);
                    }
                    else
                    {
                        var feature = value as IFeature;
                        if (feature != null)
                        {
                            // A bare domain object is wrapped with ObjectProvider.Create, while a
                            // value that is already a provider is added unchanged.
                            features.Add(ObjectProvider.Create(feature));
                        }
                        else
                        {
                            var provider2 = value as ObjectProvider<IIfcObject>;
                            if (provider2 != null)
                            {
                                ifcObjects.Add(provider2);
                            }
                            else
                            {
                                var ifcObject = value as IIfcObject;
                                if (ifcObject != null)
                                {
                                    ifcObjects.Add(ObjectProvider.Create(ifcObject));
                                }
                                else
                                {
                                    var provider3 = value as ObjectProvider<ITechnicalPoint>;
                                    if (provider3 != null)
                                    {
                                        technicalPoints.Add(provider3);
                                    }
                                    else
                                    {
                                        // Values that match none of the six types, including null,
                                        // fall through and are silently ignored.
                                        var technicalPoint = value as ITechnicalPoint;
                                        if (technicalPoint != null)
                                        {
                                            technicalPoints.Add(ObjectProvider.Create(technicalPoint));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
