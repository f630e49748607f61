using System;
using System.Collections.Generic;
using System.Linq;

using Alrinor.Sprout.Dom.Level.Applications;
using Alrinor.Sprout.Model;
using Alrinor.Sprout.Workspace;

namespace Alrinor.Sprout.Windows.Components.Contracts.CommandParameters
{
    /// <precis>
    /// Defines a parameter class for Level Line Application commands.
    /// </precis>
    public sealed class LevelLineApplicationParameters
        : GenericCommandParameters
    {
        #region fields

        /// <summary>
        /// The converter is built once, on first access, and shared by every binding that uses it.
        /// </summary>
        private static readonly Lazy<Object> ConverterField = new Lazy<Object>(() => new GenericOneWayConverter(new Func<Object[], Object>(Convert)));

        #endregion fields

        #region constructors

        /// <summary>
        /// Creates a <see cref="LevelLineApplicationParameters" /> object.
        /// </summary>
        public LevelLineApplicationParameters(IDocumentContext documentContext)
            : this(documentContext, default(IEnumerable<ObjectProvider<LevelLineApplication>>))
        {
        }

        /// <summary>
        /// Creates a <see cref="LevelLineApplicationParameters" /> object.
        /// </summary>
        public LevelLineApplicationParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<LevelLineApplication>> domainObjectProviders)
            : base(documentContext)
        {
            ObjectProviders = domainObjectProviders;
        }

        /// <summary>
        /// Creates a <see cref="LevelLineApplicationParameters" /> object.
        /// </summary>
        public LevelLineApplicationParameters(IDocumentContext documentContext, IEnumerable<ObjectProvider<LevelLineApplication>> domainObjectProviders, IEnumerable<IObjectReference> levelTargetObjectReferences, IEnumerable<IObjectReference> levelMeasurementsObjectReferences)
            : base(documentContext)
        {
            ObjectProviders = domainObjectProviders;
            // Only references rooted in a level line application and ending at a level target are
            // kept as targets; the filter is deferred, so it runs each time the sequence is
            // enumerated.
            LevelTargetObjectReferences = levelTargetObjectReferences?.Where(objectReference => typeof(ILevelLineApplication).IsAssignableFrom(objectReference.RootType) && typeof(Alrinor.Sprout.Dom.Level.ILevelTarget).IsAssignableFrom(objectReference.LeafType));
            // A measurement reference must end at a level measurement and start either at a
            // level line application or at a level measure application. A null input leaves the property
            // null.
            LevelMeasurementObjectReferences = levelMeasurementsObjectReferences?.Where(objectReference => typeof(Alrinor.Sprout.Dom.Level.ILevelMeasurement).IsAssignableFrom(objectReference.LeafType) && (typeof(ILevelLineApplication).IsAssignableFrom(objectReference.RootType) || typeof(ILevelMeasureApplication).IsAssignableFrom(objectReference.RootType)));
        }

        #endregion constructors

        #region properties

        /// <summary>
        /// A converter used to create a LevelLineApplicationParameters from a WPF binding object.
        /// </summary>
        public static Object Converter
        {
            get { return ConverterField.Value; }
        }

        /// <summary>
        /// Gets or sets the list of level measurements that are used to calculate the levelings.
        /// </summary>
        public IEnumerable<IObjectReference> LevelMeasurementObjectReferences { get; set; }

        /// <summary>
        /// Gets or sets the list of level line or level line measurements as object references that contain the
        /// respective reference value(s). Maybe empty but not null.
        /// </summary>
        public IEnumerable<IObjectReference> LevelTargetObjectReferences { get; set; }

        /// <summary>
        /// Gets or sets the list of level line applications as object providers.
        /// </summary>
        public IEnumerable<ObjectProvider<LevelLineApplication>> ObjectProviders { get; set; }

        #endregion properties

        #region methods

        /// <summary>
        /// Used in WPF to convert values to a LevelLineApplicationParameters object. values[0] is
        /// expected to be IDocumentContext, value[1] either LevelLineApplication or
        /// IEnumerable[LevelLineApplication]. With four values, values[2] is passed on as the level
        /// target references and values[3] as the level measurement references.
        /// </summary>
        private static Object Convert(object values)
        {
            // The array cast runs before the type test, so a null or non-array input throws here
            // instead of returning null.
            if (((Array)values).Length == 0 || !(values is object[] converterParameters))
                return null;

            // Every accepted binding shape carries the document context first; without it no
            // parameters are built.
            if (!(converterParameters[0] is IDocumentContext documentContext))
                return null;

            IList<ObjectProvider<LevelLineApplication>> domainObjectProviders;
            IEnumerable<IObjectReference> levelMeasurementsObjectReferences;
            IEnumerable<IObjectReference> levelTargetObjectReferences;

            switch (((Array)values).Length)
            {
                // Two values: context plus the application selection. No usable application means
                // no parameters.
                case 2:
                    domainObjectProviders = GetObjectProviders(converterParameters[1]);
                    if ((object)domainObjectProviders == null)
                        return null;
                    return new LevelLineApplicationParameters(documentContext, domainObjectProviders);
                // Four values: any one of providers, measurements or targets is enough; the others
                // may be null.
                case 4:
                    domainObjectProviders = GetObjectProviders(converterParameters[1]);
                    // Index 2 is read as measurements and index 3 as targets, but the constructor
                    // takes targets third and measurements fourth, so index 2 is filtered as
                    // targets and index 3 as measurements.
                    levelMeasurementsObjectReferences = converterParameters[2] as IEnumerable<IObjectReference>;
                    levelTargetObjectReferences = converterParameters[3] as IEnumerable<IObjectReference>;
                    if ((object)domainObjectProviders == null && levelMeasurementsObjectReferences == null && levelTargetObjectReferences == null)
                        return null;
                    return new LevelLineApplicationParameters(documentContext, domainObjectProviders, levelMeasurementsObjectReferences, levelTargetObjectReferences);
                // Any other count, including one or three values, yields no parameters.
                default:
                    return null;
            }
        }

        private static IList<ObjectProvider<LevelLineApplication>> GetObjectProviders(object obj)
        {
            // A single application is wrapped in a one-element array; the TryCreate result is not
            // checked, so that element may be null.
            if (obj is LevelLineApplication domainObjectSelection)
            {
                return new ObjectProvider<LevelLineApplication>[]
                {
                ObjectProvider<LevelLineApplication>
                    .TryCreate(domainObjectSelection)
                };
            }
            else
            {
                // For a sequence, items TryCreate cannot wrap are dropped. A non-enumerable object
                // makes the list null.
                List<ObjectProvider<LevelLineApplication>> selectionList = (obj as IEnumerable<object>)?
                    .Select(ObjectProvider<LevelLineApplication>.TryCreate)
                    .Where(domainObjectProvider => domainObjectProvider != null)
                    .ToList();

                // An empty result is reported as null, just like a non-enumerable input, so
                // callers see one "nothing selected" case.
                if (selectionList?.Count == 0)
                    return null;
                else
                    return selectionList;
            }
        }

        #endregion methods
    }
}
